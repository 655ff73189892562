using UnityEngine;

public class jumpbuttonclk : MonoBehaviour {
	public PlayerController gamecont;
	public GameObject player;

	// Use this for initialization
	void Start () {
		// Both lookups need an object tagged Player in the scene before Start runs.
		player = GameObject.FindGameObjectWithTag("Player");
		gamecont = (PlayerController)GameObject.FindGameObjectWithTag ("Player").GetComponent ("PlayerController");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
/// <summary>
/// NGUI sends OnPress with true on touch down and false on release, so a held press maps to jumpclk
/// then jumpreleased.
/// </summary>
void OnPress (bool IsDown)
	{
		if(IsDown){
			gamecont.jumpclk();
		}else{
			gamecont.jumpreleased();
		}
		
	}
}
