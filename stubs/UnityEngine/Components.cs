// Stand-in for Unity's engine (UnityEngine): assets, sound, light, camera, GUI, animation, colliders and
// the character controller. Nothing is drawn, played or simulated: GUI records what OnGUI drew in the
// frame, sounds are silent, every animation clip is blank (length 0, so it ends at once), the host says
// whether the controller is grounded and what it touches, and Move adds the motion to the position, but
// for a downward part while grounded, which the ground holds back, then reports the contact.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { public int width, height; }
	public class Font : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { }
	}

	public static class AudioListener { public static float volume = 1; }
	public class Light : Behaviour { }
	public class GUITexture : Behaviour { public Rect pixelInset; }
	public class Collider : Behaviour { }

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;
		public int cullingMask = -1;

		/// <summary>The camera of the active object tagged MainCamera.</summary>
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }

		/// <summary>World x and y are screen pixels, one to one.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}

	public class GUISkin { public Font font; }

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white, contentColor = Color.white;
		/// <summary>What OnGUI drew in the last frame: a label's text or a texture, with its rect.</summary>
		public static readonly List<(Rect rect, object content)> drawn = new List<(Rect rect, object content)>();

		public static void Label(Rect position, string text) { drawn.Add((position, text)); }
		public static void DrawTexture(Rect position, Texture image) { drawn.Add((position, image)); }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public enum WrapMode { Once, Loop, ClampForever }

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float speed = 1, time, length;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState state))
					states[name] = state = new AnimationState();
				return state;
			}
		}

		public void Play(string animation) { }
		public void Stop() { }
		public void CrossFade(string animation, float fadeLength = 0.3f) { }
	}

	public enum CollisionFlags { None }

	public class CharacterController : Collider
	{
		public bool isGrounded;
		/// <summary>What the host says the controller touches, such as a platform it stands on; each Move reports it.</summary>
		public GameObject touching;

		public CollisionFlags Move(Vector3 motion)
		{
			if (isGrounded && motion.y < 0) motion.y = 0;
			transform.position += motion;
			if (touching != null)
				SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = touching }, SendMessageOptions.DontRequireReceiver);
			return CollisionFlags.None;
		}
	}

	/// <summary>The host makes one for each contact it sends as OnControllerColliderHit.</summary>
	public class ControllerColliderHit
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}
}
