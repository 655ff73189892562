using UnityEngine;

public class cont_selection : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
	}
	
	void Start () {
	
	}
	
	/// <summary>
	/// Clicking this selects touchpad controls.
	/// </summary>
	void OnClick () {
		Menu.controls=Menu.Controls.Touchpad;
	}
}
