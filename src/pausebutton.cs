/*
 * Pauses play on a click or the Escape key: it tells the player controller to pause, then hides
 * the on-screen controls, the pause button and help. Any of run, joy or help that is null is
 * skipped.
 */
using UnityEngine;

public class pausebutton : MonoBehaviour {
 public GameObject jump,interact,run,joy;
 PlayerController pc;
 public GameObject pause,help;
 public UIButtonPlayAnimation ui;
 // Use this for initialization
	void Awake () {
		joy=GameObject.FindGameObjectWithTag("joystick");
		pc=(PlayerController)GameObject.FindGameObjectWithTag("Player").GetComponent("PlayerController");
		ui=(UIButtonPlayAnimation)GetComponent ("UIButtonPlayAnimation");
	}
	
	// Update is called once per frame
	void Update () {
		
 if (Input.GetKeyDown(KeyCode.Escape))
 {
 	// Escape also plays the attached animation forward, which a click does not.
 	ui.Play(true);
	pc.pauseclk();
	jump.SetActive(false);
	interact.SetActive(false);
	if(run!=null)
	run.SetActive(false);
	if(joy!=null)
	joy.SetActive(false);
	pause.SetActive(false);
  	if(help!=null)
  	help.SetActive(false);
	}

	}
void OnClick ()
	{

		pc.pauseclk();
		jump.SetActive(false);
		interact.SetActive(false);
		if(run!=null)
		run.SetActive(false);
		if(joy!=null)
		joy.SetActive(false);
		pause.SetActive(false);
  	if(help!=null)
  		help.SetActive(false);
	}
}
