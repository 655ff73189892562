using UnityEngine;

public class option_sound_vals : MonoBehaviour {
	public static float vol;
	public UISlider slider;

	// Use this for initialization
	void Start () {

		vol=PlayerPrefs.GetFloat("vol",1);
		AudioListener.volume=vol;
		slider.sliderValue=vol;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		AudioListener.volume=vol;
		// The slider wins each frame; the value is then saved so it survives restarts.
		AudioListener.volume=slider.sliderValue;
		vol=AudioListener.volume;
		PlayerPrefs.SetFloat("vol",vol);
	}
}
