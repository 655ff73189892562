/*
 * Runs a splash screen that loads the "Menu" scene when any touch ends, the left mouse button is
 * released, or more than timetoexit seconds pass after Awake. While it waits, it blinks a "Tap to
 * continue" label.
 */
using UnityEngine;

class GameLogo : MonoBehaviour {
	public Font font;
	public float timetoexit;
	float temptime;

	// Use this for initialization
	void Awake () {
		temptime=Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		foreach (Touch touch in Input.touches) {
			if(touch.phase==TouchPhase.Ended){
				Application.LoadLevel("Menu");
				break;
			}
		}

		if(Input.GetMouseButtonUp(0)){
			Application.LoadLevel("Menu");
		}

		if(Time.time-temptime>timetoexit){
			Application.LoadLevel("Menu");
		}
	}

	void OnGUI(){
		// The label is drawn only during odd whole seconds, so it shows for one second and hides
		// for the next, and only when a font is assigned.
		if(font && ((int)Time.time&1)!=0){
			GUI.skin.font=font;
			GUI.contentColor=Color.white;
			GUI.Label(new Rect((int)(Screen.width*16f/32f),(int)(Screen.height*6f/32f),(int)(Screen.width*4f/32f),(int)(Screen.height*1f/16f)),"Tap to continue");
		}
	}
}
