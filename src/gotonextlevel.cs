/*
 * Restores normal time in case the game is paused, then loads the next scene by build index.
 */
using UnityEngine;

public class gotonextlevel : MonoBehaviour {

	void OnClick () {
		Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevel+1);
	}
}
