// Stand-in for Unity's engine (UnityEngine): the frame step that the host (example, tests) drives, and
// the engine's time, input, screen, application and PlayerPrefs. Input and Screen hold what the host
// sets; a key press and a mouse press or release last one step. PlayerPrefs are kept in memory.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the stand-in: the scene's objects and the frame step.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<(System.Type, string), MethodInfo[]> methods = new Dictionary<(System.Type, string), MethodInfo[]>();
		static readonly string[] frame = { "FixedUpdate", "Update", "LateUpdate", "OnGUI" };

		/// <summary>
		/// One frame of the given length: Awake once for each behaviour of an active object, Start once
		/// for enabled ones, then FixedUpdate, Update, LateUpdate and OnGUI. Objects made during a step
		/// wake at the next one.
		/// </summary>
		public static void Step(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in Live(false).Where(b => !b.awoken))
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (MonoBehaviour b in Live(true).Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (string message in frame)
				foreach (MonoBehaviour b in Live(true).Where(b => b.started))
					Call(b, message);
			Input.keysDown.Clear();
			Input.mouseDown = Input.mouseUp = false;
		}

		/// <summary>A fresh start: no objects, time at zero and running, no input.</summary>
		public static void Reset()
		{
			EndScene();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.touches = new Touch[0];
			Input.mouseDown = Input.mouseHeld = Input.mouseUp = false;
			Input.mousePosition = Input.acceleration = Vector3.zero;
			Input.keysDown.Clear();
			Application.quitCalled = false;
			AudioListener.volume = 1;
		}

		internal static void EndScene()
		{
			foreach (GameObject g in objects)
				g.inScene = false;
			objects.Clear();
		}

		// The behaviours live as a phase begins, each checked again as it comes: one turned on during the
		// phase waits for the next, and one turned off is passed over.
		static IEnumerable<MonoBehaviour> Live(bool enabledOnly)
		{
			System.Func<MonoBehaviour, bool> live = b => b.gameObject.activeInHierarchy && (b.enabled || !enabledOnly);
			return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(live).ToList().Where(live);
		}

		internal static IEnumerable<System.Type> Ancestors(System.Type type)
		{
			for (System.Type t = type; t != null; t = t.BaseType)
				yield return t;
		}

		/// <summary>Calls the named method, public or not, with the value, or with nothing where it takes none.</summary>
		internal static bool Call(MonoBehaviour behaviour, string name, object value = null)
		{
			System.Type type = behaviour.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo[] found))
				methods[(type, name)] = found = Ancestors(type).SelectMany(t => t.GetMethods(BindingFlags.Instance
					| BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)).Where(m => m.Name == name).ToArray();
			foreach (MethodInfo m in found)
			{
				ParameterInfo[] parameters = m.GetParameters();
				if (parameters.Length == 0 || parameters.Length == 1 && parameters[0].ParameterType.IsInstanceOfType(value))
				{
					m.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, parameters.Length == 0 ? null : new[] { value }, null);
					return true;
				}
			}
			return false;
		}
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape, X, Z }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>What the host sets: touches, the left mouse button, the mouse position, keys pressed, tilt.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static bool mouseDown, mouseHeld, mouseUp;
		public static Vector3 mousePosition, acceleration;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public static class Screen
	{
		public static int width = 960, height = 640;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	/// <summary>Loading a level ends the scene; the host builds the new one. Level "N" has build index N.</summary>
	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel;
		public static bool quitCalled;

		public static void LoadLevel(string name)
		{
			Engine.EndScene();
			loadedLevelName = name;
			int.TryParse(name, out loadedLevel);
		}
		public static void LoadLevel(int index) { LoadLevel(index.ToString()); }
		public static void Quit() { quitCalled = true; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) { return prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine("log: " + message); }
	}
}
