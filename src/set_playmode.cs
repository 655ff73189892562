/*
 * A click sets the play mode: 0 Buttons, 1 Joystick, 2 Accelerometer; other values do nothing.
 */
using UnityEngine;

public class set_playmode : MonoBehaviour {
	public int mode;

void OnClick ()
	{
		 if(mode==0)
		Menu.playMode=Menu.PlayMode.Buttons;
		
		 if(mode==1)
		Menu.playMode=Menu.PlayMode.Joystick;
		
		 if(mode==2)
		Menu.playMode=Menu.PlayMode.Accelerometer;
	}
}
