using UnityEngine;

public class stopgame : MonoBehaviour {
	// Use this for initialization
	void Start () {
	// Freezes physics and timed motion as soon as this screen loads.
	Time.timeScale =0;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
