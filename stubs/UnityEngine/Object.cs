// Stand-in for Unity's engine (UnityEngine), not the engine itself: scene objects, components and
// SendMessage, with only the members the game's scripts call and what the host needs to build a scene.
// Every new GameObject is in the scene until a level is loaded; positions are world positions, and a
// parent only makes the hierarchy (activity, GetComponentInChildren).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public static implicit operator bool(Object o) { return o != null; }

		/// <summary>A new active object like the original component's, at the given position and rotation.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is Behaviour b) b.awoken = b.started = false;
				copy.components.Add(clone);
			}
			return copy.GetComponent(original.GetType());
		}

		/// <summary>The components of that type on active objects, in an array of that type.</summary>
		public static Object[] FindObjectsOfType(System.Type type)
		{
			Component[] found = Engine.objects.Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Object[] result = (Object[])System.Array.CreateInstance(type, found.Length);
			found.CopyTo(result, 0);
			return result;
		}

		public static Object FindObjectOfType(System.Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component GetComponent(System.Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponent<T>() ?? Engine.objects.Where(g => g.transform.parent == transform)
				.Select(g => g.transform.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour { }

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene = true;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool active { get { return activeSelf; } set { SetActive(value); } }
		public bool activeInHierarchy
		{
			get { return activeSelf && inScene && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>The first component whose type, or a base type, has that name.</summary>
		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => Engine.Ancestors(c.GetType()).Any(t => t.Name == type));
		}
		public Component GetComponent(System.Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		/// <summary>Calls the method on each behaviour of the object, with the value or with nothing.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(behaviour, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Transform : Component
	{
		Quaternion rot = Quaternion.identity;
		Vector3 euler;
		public Transform parent;
		public Vector3 position { get; set; }

		/// <summary>Rotation and eulerAngles are kept in step; each keeps the value it was given.</summary>
		public Quaternion rotation { get { return rot; } set { rot = value; euler = value.eulerAngles; } }
		public Vector3 eulerAngles { get { return euler; } set { euler = value; rot = Quaternion.Euler(value); } }

		public Vector3 TransformPoint(Vector3 point) { return position + rot * point; }
		public Vector3 InverseTransformPoint(Vector3 point) { return Quaternion.Inverse(rot) * (point - position); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : System.Attribute { public RequireComponent(System.Type type) { } }
	public class ExecuteInEditMode : System.Attribute { }
	public class AddComponentMenu : System.Attribute { public AddComponentMenu(string menuName) { } }
}
