/*
 * Drives RacePlayerController and the race input through key presses, touches at screen positions
 * and tilt. It checks the drawn GUI, time, sound and the scenes that load. Race builds a complete
 * racer. Press feeds one touch per frame. The drag and tilt tests read RaceUserInput's static
 * speeds and a RacePlatformMover that follows them.
 */
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
	/// <summary>
	/// Fills every field the racer uses, on a grounded Player with one AudioSource shared by all
	/// sounds and an inactive bullet.
	/// </summary>
	static RacePlayerController Race()
	{
		GameObject go = new GameObject { tag = "Player" };
		go.AddComponent<CharacterController>().isGrounded = true;
		RacePlayerController race = go.AddComponent<RacePlayerController>();
		race.textures = new RacePlayerController.Textures { textureUIBg = new Texture(), texturePause = new Texture(), textureInteract = new Texture(), textureInteractPressed = new Texture() };
		race.animationSpeedModifier = new RacePlayerController.AnimationSpeedModifier();
		race.movement = new RacePlayerController.Movement();
		race.jump = new RacePlayerController.Jump();
		race.audioBgs = new AudioClip[8];
		race.sndBg = race.sndFall = race.sndJumpLand = race.sndWin = go.AddComponent<AudioSource>();
		race.spawnLocation = Make<Transform>();
		race.animationTarget = go.AddComponent<Animation>();
		race.bullet = Make<Transform>("bullet");
		race.bullet.gameObject.SetActive(false);
		return race;
	}

	[Fact]
	public void RaceHopsTimesAndDrawsItsHudOrPauseMenuThenAWinLoadsTheMenu()
	{
		RacePlayerController race = Race();
		CharacterController body = race.GetComponent<CharacterController>();
		Steps(1);
		Assert.Contains(GUI.drawn, d => d.content == race.textures.texturePause);
		// Z jumps: one grounded frame, then two airborne frames, lifts the racer above y 0.
		Input.keysDown.Add(KeyCode.Z);
		Steps(1, 0.25f);
		body.isGrounded = false;
		Steps(2, 0.25f);
		Assert.True(race.transform.position.y > 0);
		Assert.Equal("Time : 00:00:50", GUI.drawn[0].content);
		body.isGrounded = true;
		Steps(1, 0.25f);
		// Landing again leaves an upward vertical speed, so the racer keeps hopping.
		Assert.True(race.movement.verticalSpeed > 0);
		// A frame with time stopped draws the pause menu, with its "Sound On" switch.
		Time.timeScale = 0;
		Steps(1);
		Assert.Contains(GUI.drawn, d => "Sound On".Equals(d.content));
		Time.timeScale = 1;
		// A trigger on layer 11 is the goal, and reaching it loads the Menu.
		race.SendMessage("OnTriggerEnter", Level.Part("goal", "Untagged", 11, 0).GetComponent<Collider>());
		Steps(1);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void RaceShootsOnXAndADeathReloadsTheRace()
	{
		RacePlayerController race = Race();
		Steps(1);
		Input.keysDown.Add(KeyCode.X);
		Steps(1);
		Assert.Equal(race.transform.position + new Vector3(0, 1.5f, 1), GameObject.FindGameObjectWithTag("bullet").transform.position);
		// A hit on layer 13 reloads "Race-3D", and no Player is left afterwards.
		race.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = Level.Part("lava", "Untagged", 13, 0) });
		Assert.Equal("Race-3D", Application.loadedLevelName);
		Assert.Null(GameObject.FindGameObjectWithTag("Player"));
	}

	/// <summary>One frame with one finger at (x, y), counted from the bottom of the 960x640 screen.</summary>
	static void Press(TouchPhase phase, float x, float y)
	{
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
		Steps(1);
	}

	[Fact]
	public void TouchesPauseSwitchTheSoundResumeShootAndQuit()
	{
		RacePlayerController race = Race();
		Steps(1);
		// Press and release at (450, 600), near the top middle of the screen, pauses the game. In
		// the pause menu (400, 320) turns the sound off and (400, 400) resumes.
		Press(TouchPhase.Began, 450, 600);
		Press(TouchPhase.Ended, 450, 600);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains(GUI.drawn, d => d.content == race.textures.textureUIBg);
		Press(TouchPhase.Began, 400, 320);
		Press(TouchPhase.Ended, 400, 320);
		Assert.Contains(GUI.drawn, d => "Sound Off".Equals(d.content));
		Assert.Equal(0, AudioListener.volume);
		Press(TouchPhase.Began, 400, 400);
		Press(TouchPhase.Ended, 400, 400);
		Assert.Equal(1, Time.timeScale);
		// Pressing at (850, 100) fires at once and shows the pressed texture. Either Ended or
		// Canceled restores the normal one.
		Press(TouchPhase.Began, 850, 100);
		Assert.NotNull(GameObject.FindGameObjectWithTag("bullet"));
		Assert.Contains(GUI.drawn, d => d.content == race.textures.textureInteractPressed);
		Press(TouchPhase.Ended, 850, 100);
		Assert.Contains(GUI.drawn, d => d.content == race.textures.textureInteract);
		Press(TouchPhase.Began, 850, 100);
		Press(TouchPhase.Canceled, 850, 100);
		Assert.Contains(GUI.drawn, d => d.content == race.textures.textureInteract);
		// After pausing again, (400, 240) goes to the Menu with time running.
		Press(TouchPhase.Began, 450, 600);
		Press(TouchPhase.Began, 400, 240);
		Press(TouchPhase.Ended, 400, 240);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void DragGivesSpeedsThatMoveThePlatformWithinItsBoxUntilReleased()
	{
		Menu.controls = Menu.Controls.Touchpad;
		Make<RaceUserInput>();
		RacePlatformMover platform = Make<RacePlatformMover>();
		platform.moveAreaX = 10;
		// The numbers fit this reading: a 50-pixel drag times the reset touchSensitivity of 0.5
		// gives a speed of 25. Over 0.5 s that moves 12.5 in x, held to moveAreaX 10, while the
		// -20-pixel drag gives -10, or -5 in z.
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(100, 100) } };
		Steps(1);
		Input.touches[0] = new Touch { phase = TouchPhase.Moved, position = new Vector2(150, 80) };
		Steps(1, 0.5f);
		Assert.Equal(25, RaceUserInput.accelerationX);
		Assert.Equal(new Vector3(10, 0, -5), platform.transform.position);
		// A 20-pixel drag gives a speed of 10. Stationary, Canceled and Ended each drop it back to
		// 0.
		foreach (TouchPhase end in new[] { TouchPhase.Stationary, TouchPhase.Canceled, TouchPhase.Ended })
		{
			Input.touches[0] = new Touch { phase = TouchPhase.Began, position = new Vector2(100, 80) };
			Steps(1);
			Input.touches[0] = new Touch { phase = TouchPhase.Moved, position = new Vector2(120, 80) };
			Steps(1);
			Assert.Equal(10, RaceUserInput.accelerationX);
			Input.touches[0].phase = end;
			Steps(1);
			Assert.Equal(0, RaceUserInput.accelerationX);
		}
	}

	/// <summary>
	/// With the reset accelSensitivity of 30 and LandscapeRight, the y tilt of 0.2 gives x = 6 and
	/// the x tilt of 0.1 gives z = -3. LandscapeLeft flips both signs.
	/// </summary>
	[Theory]
	[InlineData(ScreenOrientation.LandscapeRight, 6, -3)]
	[InlineData(ScreenOrientation.LandscapeLeft, -6, 3)]
	public void TiltGivesSpeedsWithBothSignsFlippedOffLandscapeRight(ScreenOrientation orientation, float x, float z)
	{
		Screen.orientation = orientation;
		Input.acceleration = new Vector3(0.1f, 0.2f, 0);
		Make<RaceUserInput>();
		Steps(1);
		Assert.Equal(x, RaceUserInput.accelerationX, 4);
		Assert.Equal(z, RaceUserInput.accelerationZ, 4);
	}
}
