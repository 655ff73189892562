/// <summary>
/// The choices made on the menu screens, kept for the game to read.
/// </summary>
public static class Menu {
	public enum PlayMode { classic, infinite, Buttons, Joystick, Accelerometer }
	public enum Controls { Touchpad, Accelerometer }
	public enum CameraView { Close, Far, Side, Top, FPS }

	public static PlayMode playMode=PlayMode.classic;
	public static Controls controls=Controls.Accelerometer;
	public static CameraView cameraView=CameraView.Close;
	// What the option sliders give at 0.5.
	public static float accelSensitivity=30f;
	public static float touchSensitivity=0.5f;
	public static int levelsUnlocked=1;
}
