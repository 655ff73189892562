using UnityEngine;

public class backtounpause : MonoBehaviour {

	public pauseexit px;
	public UIButtonPlayAnimation ui;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The Escape key, which is the Android back button, unpauses and plays the button
		// animation in reverse.
		if(Input.GetKeyDown(KeyCode.Escape)){
			px.unpause();
			ui.Play(true);
		}
	}
}
