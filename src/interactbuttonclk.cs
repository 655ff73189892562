/*
 * Finds the Player-tagged object in Start and forwards each click to its PlayerController's
 * interactclk.
 */
using UnityEngine;

public class interactbuttonclk : MonoBehaviour {

	public PlayerController gamecont;
	public UnityEngine.GameObject player;

	void Start () {
		player=GameObject.FindGameObjectWithTag("Player");
		gamecont=(PlayerController)GameObject.FindGameObjectWithTag ("Player").GetComponent("PlayerController");
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnClick(){
		gamecont.interactclk();
	}
}
