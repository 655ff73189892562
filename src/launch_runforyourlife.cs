using UnityEngine;

public class launch_runforyourlife : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Starts the side-view race scene.
	/// </summary>
	void OnClick () {
		Menu.playMode=Menu.PlayMode.infinite;
		Application.LoadLevel("Race-Side");   
	}
}
