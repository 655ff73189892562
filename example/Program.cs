using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: plays level 1 through the game's scripts. It does the engine's part and no more: it
/// builds the level, steps frames, presses the buttons as NGUI would, and says what the player touches
/// (the floor is at y 0, and a part is touched within a unit of it below y 1), then prints what the
/// player would see.
/// </summary>
static class Program
{
	const float FrameTime = 0.02f;
	static Level level;
	static readonly HashSet<GameObject> touching = new HashSet<GameObject>();
	static string seen;

	static void Main()
	{
		Engine.Reset();
		GameObject levelButton = new GameObject("level 1 button");
		levelButton.AddComponent<launch_normal_level>().selectedlevel = 1;
		levelButton.SendMessage("OnClick");
		level = new Level();
		System.Console.WriteLine("Level " + Application.loadedLevelName + " loaded, " + Menu.playMode + " mode");

		Play(0.5f);
		Show();
		Press(level.run, true);
		Play(4f);
		Press(level.run, false);
		Press(level.run, true);
		while (level.player.transform.position.z < 25)
			Play(FrameTime);
		Press(level.jump, true);
		Play(0.15f);
		Press(level.jump, false);
		while (level.player.playerState != PlayerController.PlayerState.WIN && Time.time < 30)
			Play(0.25f);
		Play(0.1f);
		System.Console.WriteLine("Next-level UI shown: " + level.nextLevel.activeSelf);
		System.Console.WriteLine(level.result.text);
		System.Console.WriteLine("Saved best time: " + PlayerPrefs.GetString("besttimeS1") + " ("
			+ PlayerPrefs.GetFloat("besttime1").ToString("F2") + " s), best turns: " + PlayerPrefs.GetInt("bestturn1")
			+ ", LevelsUnlocked: " + PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	/// <summary>
	/// Steps frames for the given seconds, sending the floor and the contacts before each, and shows
	/// the player whenever the turns, its state or the breakable platform change.
	/// </summary>
	static void Play(float seconds)
	{
		for (float t = 0; t < seconds - 0.001f; t += FrameTime)
		{
			Transform player = level.player.transform;
			Vector3 p = player.position;
			level.body.isGrounded = p.y <= 0;
			if (p.y < 0) player.position = new Vector3(p.x, 0, p.z);
			Touch(level.checkpoint);
			Touch(level.touchDie);
			Touch(level.win);
			bool onBreakable = Over(level.breakable);
			if (onBreakable && level.body.touching == null)
				System.Console.WriteLine("  ... the player steps on the " + level.breakable.name);
			level.body.touching = onBreakable ? level.breakable : null;
			Engine.Step(FrameTime);
			string now = level.turns.text + level.player.playerState + level.breakable.activeSelf;
			if (seen != null && now != seen) Show();
			seen = now;
		}
	}

	static bool Over(GameObject zone)
	{
		Vector3 p = level.player.transform.position, z = zone.transform.position;
		return zone.activeSelf && p.y < z.y + 1 && System.Math.Abs(p.z - z.z) < 1;
	}

	/// <summary>Sends OnTriggerEnter as the player enters the zone.</summary>
	static void Touch(GameObject zone)
	{
		if (!Over(zone))
			touching.Remove(zone);
		else if (touching.Add(zone))
		{
			System.Console.WriteLine("  ... the player touches the " + zone.name);
			level.player.SendMessage("OnTriggerEnter", zone.GetComponent<Collider>());
		}
	}

	static void Press(GameObject button, bool down)
	{
		System.Console.WriteLine("  ... " + (down ? "presses " : "releases ") + button.name);
		button.SendMessage("OnPress", down);
		Play(FrameTime);
	}

	static void Show()
	{
		Vector3 p = level.player.transform.position;
		System.Console.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
			"{0,-18} {1,-9} {2,-9} at ({3:F1}, {4:F1}, {5:F1})  breakable platform {6}", level.time.text,
			level.turns.text, level.player.playerState, p.x, p.y, p.z, level.breakable.activeSelf ? "up" : "gone"));
	}
}
