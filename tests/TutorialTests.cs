/*
 * Checks the tutorial help, which moves forward through the shared static helpflag.flag. A step's
 * window, label and arrow open on start or when its trigger sees the Player. A step closes only
 * through its own counter trigger or its matching button or joystick hold. Tutorial builds a
 * hidden help object with ten children split across the fields helpflag reads.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : SceneTest
{
	/// <summary>The tutorial's help, with its labels, arrows, window and sprites under it, hidden.</summary>
	static helpflag Tutorial()
	{
		helpflag help = Make<helpflag>();
		GameObject[] parts = new GameObject[10];
		for (int i = 0; i < parts.Length; i++)
		{
			parts[i] = new GameObject("help part");
			parts[i].SetActive(false);
			parts[i].transform.parent = help.transform;
		}
		// Labels are children 0–2, arrows 3–6, the window 7, and the two sprites 8 and 9.
		help.lables = parts[0..3];
		help.arrow = parts[3..7];
		help.window = parts[7];
		help.spt1 = parts[8];
		help.lb = parts[9];
		return help;
	}

	[Fact]
	public void HelpStepsShowAndCloseOnlyByTheirOwnTriggerOrButton()
	{
		helpflag help = Tutorial();
		Collider player = Make<Collider>("Player");
		helpcounter counter = Make<helpcounter>();
		helpcolld shows = Make<helpcolld>();
		blinkcreate button = Make<blinkcreate>();
		joystickblink stick = Make<joystickblink>();
		counter.hobj = shows.hobj = button.hobj = stick.hobj = help.gameObject;
		shows.flag = button.thisflag = 1;
		stick.thisflag = 2;
		stick.thisjoystick = stick.gameObject.AddComponent<Joystick>();
		stick.gameObject.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
		Steps(1);
		// Step 0 shows on the first frame. A button and trigger set to step 1 must not change it;
		// only the counter trigger closes it.
		Assert.True(help.window.activeSelf && help.lables[0].activeSelf && help.arrow[0].activeSelf);
		button.SendMessage("OnPress", true);
		shows.SendMessage("OnTriggerEnter", player);
		Assert.True(help.lables[0].activeSelf && !help.lables[1].activeSelf);
		counter.SendMessage("OnTriggerEnter", player);
		Assert.False(help.window.activeSelf || help.lables[0].activeSelf);
		shows.SendMessage("OnTriggerEnter", player);
		Assert.True(help.window.activeSelf && help.lables[1].activeSelf && help.arrow[1].activeSelf);
		// Step 1 opens on its trigger and closes on its button, which moves flag to 2.
		button.SendMessage("OnPress", true);
		Assert.False(help.window.activeSelf);
		Assert.Equal(2, helpflag.flag);
		Input.mouseHeld = true;
		Input.mousePosition = new Vector3(90, 50, 0);
		// Holding the mouse at (90, 50), inside the stick's 100x100 inset, for two frames
		// completes step 2.
		Steps(2);
		Assert.Equal(3, helpflag.flag);
	}

	[Fact]
	public void ADeathHidesTheHelpAndOnceLevelOneIsWonTheTutorialNoLongerShows()
	{
		Level level = new Level();
		helpflag help = Tutorial();
		level.player.hobj = help.gameObject;
		Steps(1);
		Assert.True(help.gameObject.activeSelf && help.window.activeSelf && help.lables[0].activeSelf);
		Enter(level, level.touchDie);
		// The player's death closes the help window at once.
		Assert.False(help.window.activeSelf);
		Enter(level, level.win);
		Steps(2);
		helpflag.flag = 0;
		Application.LoadLevel("1");
		help = Tutorial();
		Steps(1);
		// After level 1 is won, reloading it with flag reset to 0 still keeps the help inactive.
		Assert.False(help.gameObject.activeSelf);
	}
}
