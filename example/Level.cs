using UnityEngine;

/// <summary>
/// The plainest classic level that the scripts need, built in code as its scene would hold it: the
/// player, the ad manager, the HUD with its labels, buttons and joystick, a checkpoint, a breakable
/// platform, a TouchDie zone, the Win zone and the next-level UI, along the z axis. The tests build
/// their levels with it too.
/// </summary>
public class Level
{
	public readonly PlayerController player;
	public readonly CharacterController body;
	public readonly PlayHavenManager ads;
	public readonly UILabel time, turns, distance, result;
	public readonly GameObject hud, run, jump, interact, pause, joystick, nextLevel, checkpoint, breakable, touchDie, win;

	public Level()
	{
		ads = new GameObject("ads").AddComponent<PlayHavenManager>();
		hud = new GameObject("HUD");
		time = Part("time", "TimeLable", 0, 0, hud).AddComponent<UILabel>();
		turns = Part("turns", "TurnsLable", 0, 0, hud).AddComponent<UILabel>();
		distance = Part("distance", "Untagged", 0, 0, hud).AddComponent<UILabel>();
		run = Part("run", "runbutton", 0, 0, hud);
		run.AddComponent<runbuttonclk>();
		jump = Part("jump", "jumpbutton", 0, 0, hud);
		jump.AddComponent<jumpbuttonclk>();
		interact = Part("interact", "interactbutton", 0, 0, hud);
		interact.AddComponent<interactbuttonclk>();
		pause = Part("pause", "Untagged", 0, 0, hud);
		joystick = Part("joystick", "joystick", 0, 0, hud);
		joystick.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 200, 200);
		joystick.AddComponent<Joystick>();
		nextLevel = Part("next level", "Untagged", 0, 0);
		result = nextLevel.AddComponent<UILabel>();
		nextLevel.SetActive(false);

		checkpoint = Part("checkpoint", "Untagged", (int)PlayerController.Layer.CheckPoint, 10);
		breakable = Part("breakable platform", "Untagged", (int)PlayerController.Layer.Platform, 20);
		breakable.AddComponent<BreakablePlatform>();
		touchDie = Part("TouchDie zone", "Untagged", (int)PlayerController.Layer.TouchDie, 30);
		win = Part("Win zone", "Untagged", (int)PlayerController.Layer.Win, 45);

		GameObject go = Part("player", "Player", (int)PlayerController.Layer.Player, 0);
		body = go.AddComponent<CharacterController>();
		body.isGrounded = true;
		go.AddComponent<PlayHaven.PlayHavenContentRequester>();
		go.AddComponent<LevelData>();
		player = go.AddComponent<PlayerController>();
		player.textures = new PlayerController.Textures();
		player.animationSpeedModifier = new PlayerController.AnimationSpeedModifier();
		player.movement = new PlayerController.Movement();
		player.jump = new PlayerController.Jump();
		player.audioBgs = new AudioClip[8];
		for (int i = 0; i < 8; i++)
			player.audioBgs[i] = new AudioClip();
		player.sndBg = player.sndFall = player.sndJumpLand = player.sndPlatformBreak = player.sndTeleport = player.sndWin
			= go.AddComponent<AudioSource>();
		player.spawnLocation = Part("spawn point", "Untagged", 0, 0).transform;
		player.animationTarget = go.AddComponent<Animation>();
		GameObject bullet = Part("bullet", "Untagged", 0, 0);
		bullet.SetActive(false);
		player.bullet = bullet.transform;
		player.characterCtrl = body;
		player.joystickobj = player.joys = joystick;
		player.pl = ads;
		player.Distance = distance.gameObject;
		player.nextlevel = nextLevel;
		player.j = jump;
		player.i = interact;
		player.r = run;
		player.p = pause;
		player.ui = hud;
		displevelsbest best = nextLevel.AddComponent<displevelsbest>();
		best.thislable = result;
		best.pl = player;
	}

	/// <summary>A new object with a collider on the layer, placed at z, under the parent if one is given.</summary>
	public static GameObject Part(string name, string tag, int layer, float z, GameObject parent = null)
	{
		GameObject part = new GameObject(name) { tag = tag, layer = layer };
		part.AddComponent<Collider>();
		part.transform.position = new Vector3(0, 0, z);
		part.transform.parent = parent == null ? null : parent.transform;
		return part;
	}
}
