using UnityEngine;

public class requestanno : MonoBehaviour {
	/// <summary>
	/// Starts ten minutes back so the first Update requests at once, then every 600 seconds of game
	/// time.
	/// </summary>
	public static float lastrequest=-600;
	public	PlayHaven.PlayHavenContentRequester requestor;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		 if(Time.time-lastrequest>600){
			requestor.Request();
			lastrequest=Time.time;
		}
	}
}
