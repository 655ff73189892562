using UnityEngine;

public class joystickblink : MonoBehaviour {
	public GUITexture thistexture;
	public Joystick thisjoystick;
	public int thisflag;
	public GameObject hobj;
	private helpflag hf;

	// Use this for initialization
	void Start () {
		hf=(helpflag)hobj.GetComponent("helpflag");
	}
	
	// Update is called once per frame
	void Update () {
		// Only the joystick matching the currently shown help step dismisses it; any nonzero stick
		// offset on either axis counts as use.
		if(thisflag==helpflag.flag){
			if(Mathf.Abs(thisjoystick.position.x)>0.0f||Mathf.Abs(thisjoystick.position.y)>0.0f){
				hf.hidehelp();
			}
		}
	}
}
