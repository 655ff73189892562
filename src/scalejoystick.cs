using UnityEngine;

public class scalejoystick : MonoBehaviour {
	public GUITexture thistexture;
	
	
	// Update is called once per frame
	void Update () {
	// Rebuilt every frame so the joystick keeps its share of the screen after a size change; e.g.
	// 320 wide gives x 50, width 60.
	thistexture.pixelInset=new Rect(Screen.width*5/32,Screen.height*2/32,Screen.width*6/32,Screen.height*9/32);
	}
}
