/*
 * On click, maps the popup's selected text to Menu.cameraView. "Eye" maps to FPS, which the race
 * player uses to hide its own mesh. Any other text leaves the view unchanged.
 */
using UnityEngine;

public class cont_cam_sel : MonoBehaviour {

	public GameObject contpopup;
	private UIPopupList popui;
	void Awake () {
		 popui=(UIPopupList)contpopup.GetComponent("UIPopupList");
	}
	
	void Start () {
	
	}
	
	void OnClick () {
		if(popui.selection=="Close")
		{
			Menu.cameraView=Menu.CameraView.Close;
		}
		else if(popui.selection=="Far")
		{
			Menu.cameraView=Menu.CameraView.Far;
		}
		else if(popui.selection=="Side")
		{
			Menu.cameraView=Menu.CameraView.Side;
		}
		else if(popui.selection=="Top")
		{
			Menu.cameraView=Menu.CameraView.Top;
		}
		else if(popui.selection=="Eye")
		{
			Menu.cameraView=Menu.CameraView.FPS;
		}
	}
}
