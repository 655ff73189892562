using UnityEngine;

public class option_acc_vals : MonoBehaviour {
	public UISlider slider;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Slider range 0 to 1 becomes 0 to 60; e.g. 0.5 gives 30.
	Menu.accelSensitivity=slider.sliderValue*60f;
		
	}
}
