/*
 * Sets classic play mode and loads the scene named by the level number, so 5 loads "5".
 */
using UnityEngine;

public class launch_normal_level : MonoBehaviour {

	public int selectedlevel;
	void OnClick () {
		Menu.playMode=Menu.PlayMode.classic;
		Application.LoadLevel(selectedlevel+"");
	}
}
