using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
	static RacePlayerController Race()
	{
		GameObject go = new GameObject { tag = "Player" };
		go.AddComponent<CharacterController>().isGrounded = true;
		RacePlayerController race = go.AddComponent<RacePlayerController>();
		race.textures = new RacePlayerController.Textures { textureUIBg = new Texture(), texturePause = new Texture() };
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
		Input.keysDown.Add(KeyCode.Z);
		Steps(1, 0.25f);
		body.isGrounded = false;
		Steps(2, 0.25f);
		Assert.True(race.transform.position.y > 0);
		Assert.Equal("Time : 00:00:50", GUI.drawn[0].content);
		body.isGrounded = true;
		Steps(1, 0.25f);
		Assert.True(race.movement.verticalSpeed > 0);
		Time.timeScale = 0;
		Steps(1);
		Assert.Contains(GUI.drawn, d => "Sound On".Equals(d.content));
		Time.timeScale = 1;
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
		race.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = Level.Part("lava", "Untagged", 13, 0) });
		Assert.Equal("Race-3D", Application.loadedLevelName);
		Assert.Null(GameObject.FindGameObjectWithTag("Player"));
	}

	[Fact]
	public void DragGivesSpeedsThatMoveThePlatformWithinItsBoxUntilReleased()
	{
		Menu.controls = Menu.Controls.Touchpad;
		Make<RaceUserInput>();
		RacePlatformMover platform = Make<RacePlatformMover>();
		platform.moveAreaX = 10;
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(100, 100) } };
		Steps(1);
		Input.touches[0] = new Touch { phase = TouchPhase.Moved, position = new Vector2(150, 80) };
		Steps(1, 0.5f);
		Assert.Equal(25, RaceUserInput.accelerationX);
		Assert.Equal(new Vector3(10, 0, -5), platform.transform.position);
		Input.touches[0].phase = TouchPhase.Ended;
		Steps(1);
		Assert.Equal(0, RaceUserInput.accelerationX);
	}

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
