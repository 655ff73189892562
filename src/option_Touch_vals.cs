using UnityEngine;

public class option_Touch_vals : MonoBehaviour {
	public UISlider slider;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Copied every frame, so the setting follows the slider live.
	Menu.touchSensitivity=slider.sliderValue;
		
	}
}
