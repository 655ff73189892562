using UnityEngine;

/// <summary>
/// Attaching this to a child of the main panel lets NGUI anchors and sizes to work with the specified camera.
/// All of the children of this panel should be child objects of the camera.
/// </summary>

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start () { mCam = camera; if (sourceCamera == null) sourceCamera = Camera.main; }

	void LateUpdate ()
	{
		// Without both corners, the camera keeps its last rect and size.
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Viewport rect is normalized, and screen y grows upward, so bottomRight gives the
			// bottom edge. E.g. tl (100,500) and br (300,200) on 1000x1000 give (0.1, 0.2, 0.2,
			// 0.3).
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			// fullSize applies at full screen height. A 0.3-high rect gives size 0.3.
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
