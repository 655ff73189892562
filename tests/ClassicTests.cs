/*
 * Drives classic levels frame by frame and checks the player's state machine, the HUD and what a
 * win writes to PlayerPrefs. It covers running, falling, buffered jumps, deaths that cost turns,
 * and record and unlock rules. It also checks pause and end-screen buttons that set Time.timeScale
 * and load scenes. Each test builds a Level, sends the UI messages a tap would send, and advances
 * time with Steps.
 */
using UnityEngine;
using Xunit;
using State = PlayerController.PlayerState;

public class ClassicTests : SceneTest
{
	[Fact]
	public void ClassicLevelRunsLosesATurnAtTouchDieAndWinsSavingRecordsAndUnlocking()
	{
		Level level = new Level();
		Steps(1);
		level.run.SendMessage("OnPress", true);
		// Fifty 0.02-second frames are one second of running, enough to carry the player past z =
		// 3.
		Steps(50);
		Assert.Equal(State.RUN, level.player.playerState);
		Assert.True(level.player.transform.position.z > 3);
		// The checkpoint is entered before the death, and the respawn at (0, 0, 10) depends on it.
		Enter(level, level.checkpoint);
		Enter(level, level.touchDie);
		Steps(1);
		Assert.Equal("Turns: 1", level.turns.text);
		Assert.Equal(new Vector3(0, 0, 10), level.player.transform.position);
		Enter(level, level.win);
		// The save needs two frames after the win. besttimeS1 stores the HUD time text, bestturn1
		// stores the turns, and LevelsUnlocked rises from 1 to 2.
		Steps(2);
		Assert.Equal(level.time.text, PlayerPrefs.GetString("besttimeS1"));
		Assert.Equal(1, PlayerPrefs.GetInt("bestturn1"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.True(level.nextLevel.activeSelf);
		Assert.False(level.jump.activeSelf || level.run.activeSelf || level.joystick.activeSelf);
	}

	[Fact]
	public void JoystickSteersAJumpAndInteractShoots()
	{
		Level level = new Level();
		level.player.bullet.gameObject.tag = "bullet";
		Steps(1);
		// A touch at (200, 100) held during the jump steers it sideways, so x grows while z stays
		// 0.
		Input.touches = new[] { new Touch { position = new Vector2(200, 100) } };
		level.jump.SendMessage("OnPress", true);
		Steps(1);
		level.body.isGrounded = false;
		Steps(5);
		Vector3 at = level.player.transform.position;
		Assert.Equal(State.JUMP, level.player.playerState);
		Assert.True(at.x > 0 && at.y > 0 && at.z == 0);
		level.interact.SendMessage("OnClick");
		// The bullet appears 1.5 above and 1 ahead of the player's position at the moment of the
		// click.
		Assert.Equal(at + new Vector3(0, 1.5f, 1), GameObject.FindGameObjectWithTag("bullet").transform.position);
	}

	[Fact]
	public void TwoSecondsOfFallingCostATurn()
	{
		Level level = new Level();
		Steps(1);
		level.body.isGrounded = false;
		// Three airborne one-second frames give the FALL state. Two more take the fall past two
		// seconds and cost a turn.
		Steps(3, 1f);
		Assert.Equal(State.FALL, level.player.playerState);
		Steps(2, 1f);
		Assert.Equal("Turns: 1", level.turns.text);
	}

	/// <summary>
	/// Minutes, seconds and hundredths, each two digits: 75.25 s gives 01:15:25, and 5.5 s gives
	/// 00:05:50.
	/// </summary>
	[Theory]
	[InlineData(5.5f, "Time : 00:05:50")]
	[InlineData(9.05f, "Time : 00:09:05")]
	[InlineData(75.25f, "Time : 01:15:25")]
	[InlineData(600.5f, "Time : 10:00:50")]
	public void HudTimeShowsMinutesSecondsAndHundredths(float seconds, string text)
	{
		Level level = new Level();
		Steps(1, seconds);
		Assert.Equal(text, level.time.text);
	}

	/// <summary>
	/// The stored best is 10 seconds with 1 turn. 10.05 s with 1 death is within a tenth, so it is
	/// a record. 9 s with 2 deaths has more turns, so it is not. 10.25 s is more than a tenth
	/// slower, so it is not.
	/// </summary>
	[Theory]
	[InlineData(10.05f, 1, true)]
	[InlineData(9f, 2, false)]
	[InlineData(10.25f, 0, false)]
	public void ARecordNeedsTheTimeWithinATenthAndNoMoreTurns(float seconds, int deaths, bool record)
	{
		PlayerPrefs.SetFloat("besttime1", 10);
		PlayerPrefs.SetInt("bestturn1", 1);
		Level level = new Level();
		Steps(1, seconds);
		for (int i = 0; i < deaths; i++)
		{
			Enter(level, level.touchDie);
			// Zero-length frames let each death finish without adding to the level time.
			Steps(1, 0);
		}
		Enter(level, level.win);
		Steps(2, 0);
		Assert.Equal(record, level.player.highscore);
		// A record overwrites besttime1 with the run's time; otherwise the stored 10 stays.
		Assert.Equal(record ? seconds : 10, PlayerPrefs.GetFloat("besttime1"));
	}

	/// <summary>
	/// Winning level 10 with 10 unlocked opens level 11. Winning level 3 leaves the count at 10.
	/// </summary>
	[Theory]
	[InlineData("10", 10, 11)]
	[InlineData("3", 10, 10)]
	public void WinningUnlocksTheNextLevelOnlyOnTheLastOpenLevel(string scene, int unlocked, int after)
	{
		Application.LoadLevel(scene);
		Menu.levelsUnlocked = unlocked;
		Level level = new Level();
		Steps(1);
		Enter(level, level.win);
		Steps(2);
		Assert.Equal(after, Menu.levelsUnlocked);
	}

	[Theory]
	[InlineData(2, State.JUMP)]
	[InlineData(4, State.IDLE)]
	public void AJumpPressJumpsOnlyWhenGroundedWithinItsTimeout(int framesInAir, State state)
	{
		Level level = new Level();
		Steps(1);
		level.body.isGrounded = false;
		level.jump.SendMessage("OnPress", true);
		// The press comes while airborne. Landing after two 0.04-second frames still jumps, but
		// landing after four leaves the player IDLE.
		Steps(framesInAir, 0.04f);
		level.body.isGrounded = true;
		Steps(1, 0.04f);
		Assert.Equal(state, level.player.playerState);
	}

	[Fact]
	public void PauseStopsTimeAndHidesTheControlsUntilResumedByClickOrEscape()
	{
		Level level = new Level();
		// The pause menu is wired here by hand. The first loop pass uses clicks and the second
		// uses Escape, and both must give the same result.
		GameObject menu = new GameObject("pause menu");
		menu.SetActive(false);
		UIButtonPlayAnimation show = level.pause.AddComponent<UIButtonPlayAnimation>();
		show.target = menu;
		show.ifDisabledOnPlay = AnimationOrTween.EnableCondition.EnableThenPlay;
		pausebutton pause = level.pause.AddComponent<pausebutton>();
		pauseexit resume = menu.AddComponent<pauseexit>();
		pause.jump = resume.jump = level.jump;
		pause.interact = resume.interact = level.interact;
		pause.run = resume.run = level.run;
		pause.pause = resume.pause = level.pause;
		resume.joy = level.joystick;
		UIButtonPlayAnimation hide = menu.AddComponent<UIButtonPlayAnimation>();
		hide.target = menu;
		hide.playDirection = AnimationOrTween.Direction.Reverse;
		hide.disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
		backtounpause back = menu.AddComponent<backtounpause>();
		back.px = resume;
		back.ui = hide;
		// The pause button is in this list too, so it must hide while paused and come back on
		// resume.
		GameObject[] controls = { level.jump, level.interact, level.run, level.joystick, level.pause };
		Steps(1);
		for (int i = 0; i < 2; i++)
		{
			if (i == 0) level.pause.SendMessage("OnClick");
			else Input.keysDown.Add(KeyCode.Escape);
			Steps(1);
			Assert.Equal(0, Time.timeScale);
			Assert.True(menu.activeSelf);
			Assert.DoesNotContain(controls, c => c.activeSelf);
			if (i == 0) menu.SendMessage("OnClick");
			else Input.keysDown.Add(KeyCode.Escape);
			Steps(1);
			Assert.Equal(1, Time.timeScale);
			Assert.False(menu.activeSelf);
			Assert.All(controls, c => Assert.True(c.activeSelf));
		}
	}

	[Fact]
	public void EndButtonsReloadQuitOrGoOnAndTheEndScreenFreezes()
	{
		new Level();
		restart again = Make<restart>();
		quit leave = Make<quit>();
		Steps(1);
		// Time is frozen first so the assertion proves restart sets it back to 1. Restart reloads
		// level "1", and no Player is left afterwards.
		Time.timeScale = 0;
		again.SendMessage("OnClick");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.FindGameObjectWithTag("Player"));
		Assert.Equal("1", Application.loadedLevelName);
		leave.SendMessage("OnClick");
		Assert.Equal("Menu", Application.loadedLevelName);
		Application.LoadLevel("3");
		// Next-level goes from "3" to "4". Stopgame freezes time on its first frame, and try-again
		// restores time and reloads the current level.
		Make<gotonextlevel>().SendMessage("OnClick");
		Assert.Equal("4", Application.loadedLevelName);
		Make<stopgame>();
		Steps(1);
		Assert.Equal(0, Time.timeScale);
		Make<tryagain>().SendMessage("OnClick");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("4", Application.loadedLevelName);
	}
}
