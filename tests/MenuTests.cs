/*
 * Covers the logo screen, level select, launchers, options and screen-fitting components, each
 * made alone and driven through messages and Steps. Options write to Menu's static settings,
 * AudioListener and PlayerPrefs, and later tests read them back. Level select reads LevelsUnlocked
 * and the saved best times from PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void LogoPromptBlinksOnOddSeconds()
	{
		GameLogo logo = Make<GameLogo>();
		logo.font = new Font();
		logo.timetoexit = 10;
		// After 0.5 seconds nothing is drawn; at 1.0 seconds the prompt is drawn.
		Steps(1, 0.5f);
		Assert.Empty(GUI.drawn);
		Steps(1, 0.5f);
		Assert.Equal("Tap to continue", GUI.drawn[0].content);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void LogoGoesToTheMenuOnATouchAMouseReleaseOrItsTimeout(int way)
	{
		Make<GameLogo>().timetoexit = 5;
		// Two frames are well short of the 5-second timeout, so the scene is still "1".
		Steps(2);
		Assert.Equal("1", Application.loadedLevelName);
		if (way == 0) Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
		if (way == 1) Input.mouseUp = true;
		// For the timeout case, 250 frames of 0.02 s plus the 2 earlier frames make 5.04 seconds.
		Steps(way == 2 ? 250 : 1);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectOpensTheUnlockedLevelsAndShowsTheirBest()
	{
		// With 3 levels unlocked, index 2 (level 3) accepts clicks and its lock tag's collider is
		// off. Index 3 stays disabled, with a grey label at 0.75 alpha and its best time hidden.
		PlayerPrefs.SetInt("LevelsUnlocked", 3);
		PlayerPrefs.SetString("besttimeS2", "Time : 00:12:50");
		fill_level fill = Make<fill_level>();
		GameObject[][] parts = new GameObject[4][];
		for (int i = 0; i < 4; i++)
		{
			parts[i] = new GameObject[20];
			for (int n = 0; n < 20; n++)
				parts[i][n] = Level.Part("level " + (n + 1), "Untagged", 0, 0);
		}
		fill.level = parts[0];
		fill.besttime = parts[1];
		fill.namelable = parts[2];
		fill.leveltags = parts[3];
		foreach (GameObject name in fill.namelable)
			name.AddComponent<UILabel>();
		scoreinlevel two = fill.besttime[1].AddComponent<scoreinlevel>();
		scoreinlevel three = fill.besttime[2].AddComponent<scoreinlevel>();
		two.gameObject.AddComponent<UILabel>();
		three.gameObject.AddComponent<UILabel>();
		two.thislevel = 2;
		three.thislevel = 3;
		Steps(1);
		Assert.Equal(3, Menu.levelsUnlocked);
		Assert.True(fill.level[2].GetComponent<Collider>().enabled);
		Assert.False(fill.leveltags[2].GetComponent<Collider>().enabled);
		Assert.False(fill.level[3].GetComponent<Collider>().enabled);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.75f), fill.namelable[3].GetComponent<UILabel>().color);
		Assert.False(fill.besttime[3].activeSelf);
		// The saved "Time : …" string gets "Best " in front of it. Level 3 has nothing saved, so
		// it shows "To Be Made".
		Assert.Equal("Best Time : 00:12:50", two.thislable.text);
		Assert.Equal("Best Time : To Be Made", three.thislable.text);
	}

	[Fact]
	public void LaunchersStartTheirModesAndExitQuits()
	{
		Make<launch_god_mode>().SendMessage("OnClick");
		Assert.Equal("Race-3D", Application.loadedLevelName);
		Make<Exit>().SendMessage("OnClick");
		Assert.True(Application.quitCalled);
		Make<launch_runforyourlife>().SendMessage("OnClick");
		Assert.Equal("Race-Side", Application.loadedLevelName);
		Level run = new Level();
		Steps(50);
		// A zero-length frame refreshes the distance label without moving the player, so the label
		// matches the truncated z.
		Steps(1, 0);
		Assert.Equal(PlayerController.PlayerState.RUN, run.player.playerState);
		Assert.True(run.player.transform.position.z > 3);
		Assert.Equal("Distance :" + (int)run.player.transform.position.z, run.distance.text);
		launch_normal_level launch = Make<launch_normal_level>();
		launch.selectedlevel = 2;
		launch.SendMessage("OnClick");
		// A normal level loaded by number keeps the player idle with no turns lost after one
		// second.
		Assert.Equal("2", Application.loadedLevelName);
		Level classic = new Level();
		Steps(50);
		Assert.Equal(PlayerController.PlayerState.IDLE, classic.player.playerState);
		Assert.Equal("Turns: 0", classic.turns.text);
	}

	[Fact]
	public void OptionsSetTheSoundTheSensitivitiesTheViewTheControlsAndThePlayMode()
	{
		UISlider sound = Make<UISlider>(), touch = Make<UISlider>(), tilt = Make<UISlider>();
		sound.gameObject.AddComponent<option_sound_vals>().slider = sound;
		touch.gameObject.AddComponent<option_Touch_vals>().slider = touch;
		tilt.gameObject.AddComponent<option_acc_vals>().slider = tilt;
		touch.sliderValue = 0.4f;
		// With these slider values, the touch value is copied as 0.4, and a tilt slider at 0.25
		// gives an accelSensitivity of 15.
		tilt.sliderValue = 0.25f;
		UIPopupList popup = Make<UIPopupList>();
		popup.selection = "Eye";
		cont_cam_sel view = Make<cont_cam_sel>();
		view.contpopup = popup.gameObject;
		set_playmode mode = Make<set_playmode>();
		mode.mode = 1;
		Steps(1);
		// With no saved "vol", the sound slider opens at 1. Moving it sets the volume and saves
		// it, and a new slider opens at the saved 0.75.
		Assert.Equal(1, sound.sliderValue);
		Assert.Equal(1, AudioListener.volume);
		sound.sliderValue = 0.75f;
		Steps(1);
		Assert.Equal(0.75f, AudioListener.volume);
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("vol"));
		UISlider reopened = Make<UISlider>();
		reopened.gameObject.AddComponent<option_sound_vals>().slider = reopened;
		Steps(1);
		Assert.Equal(0.75f, reopened.sliderValue);
		Assert.Equal(0.4f, Menu.touchSensitivity);
		Assert.Equal(15, Menu.accelSensitivity);
		view.SendMessage("OnClick");
		// A popup showing "Eye" maps to the FPS view. The other two clicks pick Touchpad controls
		// and the Joystick play mode.
		Assert.Equal(Menu.CameraView.FPS, Menu.cameraView);
		Make<cont_selection>().SendMessage("OnClick");
		Assert.Equal(Menu.Controls.Touchpad, Menu.controls);
		mode.SendMessage("OnClick");
		Assert.Equal(Menu.PlayMode.Joystick, Menu.playMode);
	}

	[Fact]
	public void ViewportFitsItsCameraToTheCornersAndTheStickScalesWithTheScreen()
	{
		Make<Camera>("MainCamera");
		UIViewport viewport = Make<UIViewport>();
		Camera camera = viewport.gameObject.AddComponent<Camera>();
		viewport.topLeft = Make<Transform>();
		viewport.bottomRight = Make<Transform>();
		viewport.topLeft.position = new Vector3(96, 448, 0);
		viewport.bottomRight.position = new Vector3(288, 128, 0);
		GUITexture stick = Make<GUITexture>();
		stick.gameObject.AddComponent<scalejoystick>().thistexture = stick;
		Steps(1);
		// On the 960x640 screen, the corners give x 96/960 = 0.1, y 128/640 = 0.2, width 192/960 =
		// 0.2 and height 320/640 = 0.5.
		Assert.Equal(new Rect(0.1f, 0.2f, 0.2f, 0.5f), camera.rect);
		Assert.Equal(0.5f, camera.orthographicSize);
		Assert.Equal(new Rect(150, 40, 180, 180), stick.pixelInset);
		Assert.Equal(UISlicedSprite.Type.Tiled, Make<UITiledSprite>().type);
	}
}
