using UnityEngine;

public class quit : MonoBehaviour {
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
		// Unpause and reset timeScale before loading, otherwise the menu scene would start frozen.
		pc.unpausedclk();
		Time.timeScale = 1;
		Application.LoadLevel("Menu");
	}
}
