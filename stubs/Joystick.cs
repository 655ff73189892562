// Stand-in for the on-screen Joystick of Unity's mobile assets: position from a touch, or the mouse held
// down, inside its GUITexture's pixelInset, -1 to 1 on each axis from the inset's centre; zero otherwise.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Vector2 position;

	void Update()
	{
		Rect inset = GetComponent<GUITexture>().pixelInset;
		position = new Vector2(0, 0);
		foreach (Touch touch in Input.touches)
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
				Steer(inset, touch.position);
		if (Input.GetMouseButton(0))
			Steer(inset, Input.mousePosition);
	}

	void Steer(Rect inset, Vector2 point)
	{
		float x = (point.x - inset.x) / inset.width * 2 - 1, y = (point.y - inset.y) / inset.height * 2 - 1;
		if (Mathf.Abs(x) <= 1 && Mathf.Abs(y) <= 1)
			position = new Vector2(x, y);
	}
}
