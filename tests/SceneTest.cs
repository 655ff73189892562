using UnityEngine;
using Xunit;

// The engine stand-in and the game keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty level "1", fresh preferences and the game's starting choices.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Application.LoadLevel("1");
		Menu.playMode = Menu.PlayMode.classic;
		Menu.controls = Menu.Controls.Accelerometer;
		Menu.cameraView = Menu.CameraView.Close;
		Menu.levelsUnlocked = 1;
		Menu.accelSensitivity = 30;
		Menu.touchSensitivity = 0.5f;
		helpflag.flag = 0;
		advtimescript.lastadvtime = -60;
		requestanno.lastrequest = -600;
	}

	protected static void Steps(int frames, float seconds = 0.02f)
	{
		for (int i = 0; i < frames; i++)
			Engine.Step(seconds);
	}

	protected static void Enter(Level level, GameObject zone)
	{
		level.player.SendMessage("OnTriggerEnter", zone.GetComponent<Collider>());
	}

	protected static T Make<T>(string tag = "Untagged") where T : Component, new()
	{
		return new GameObject { tag = tag }.AddComponent<T>();
	}
}
