using UnityEngine;

public class tryagain : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
void OnClick ()
	{
		// Undo the freeze set by stopgame before reloading.
		Time.timeScale =1;
		Application.LoadLevel(Application.loadedLevelName);
	}
}
