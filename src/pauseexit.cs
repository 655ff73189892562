/*
 * Resumes play on a click: it shows the pause button, controls and help again and tells the player
 * controller play is unpaused. Any of run, joy or help that is null is skipped.
 */
using UnityEngine;

public class pauseexit : MonoBehaviour {
 public GameObject jump,interact,run,joy;
 public GameObject pause,help;
 public PlayerController pc;
 
 // Use this for initialization
	void Awake () {
		pc=(PlayerController)GameObject.FindGameObjectWithTag("Player").GetComponent("PlayerController");
	}
	
	// Update is called once per frame
	void Update () {
		// The joystick is looked up by tag only in Buttons mode.
		if(Menu.playMode==Menu.PlayMode.Buttons && joy==null)
			joy=GameObject.FindGameObjectWithTag("joystick");
	}
void OnClick ()
	{

		unpause();
	}
	public void unpause(){
	pause.SetActive(true);
		pc.unpausedclk();
	jump.SetActive(true);
	interact.SetActive(true);
	if(run!=null)
	run.SetActive(true);
	if(joy!=null)
	joy.SetActive(true);
	if(help!=null)
	help.SetActive(true);
		
	}
}
