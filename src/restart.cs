using UnityEngine;

public class restart : MonoBehaviour {
 PlayerController pc;
 // Use this for initialization
	void Awake () {
		pc=(PlayerController)GameObject.FindGameObjectWithTag("Player").GetComponent("PlayerController");
	}
	
	// Update is called once per frame
	void Update () {
	}
void OnClick ()
	{
		// Reloads the current scene by name after unpausing the player.
		pc.unpausedclk();
		Application.LoadLevel(Application.loadedLevelName);
	}
}
