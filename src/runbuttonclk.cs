using UnityEngine;

public class runbuttonclk : MonoBehaviour {
	public PlayerController gamecont;
	public GameObject player;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		gamecont = (PlayerController)GameObject.FindGameObjectWithTag ("Player").GetComponent ("PlayerController");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
/// <summary>
/// Down starts running and release stops it, matching NGUI OnPress true and false.
/// </summary>
void OnPress (bool IsDown)
	{ 
		if(IsDown){
			gamecont.runclk();
		}else{
			gamecont.runreleased();
		}
		
	}
	
}
