using UnityEngine;

public class launch_god_mode : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Starts the race scene.
	/// </summary>
	void OnClick () {
		Application.LoadLevel("Race-3D");
	}
}
