// Stand-in for the Unity engine, not the engine: objects, components, transforms and the player
// loop that the host runs frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public int layer;
		public Transform transform { get; }

		/// <summary>Joins the current scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) Host.behaviours.Add(b);
			return c;
		}

		/// <summary>The first active object of that name; a name with '/' is a path down the
		/// hierarchy.</summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (var o in Host.objects.Where(o => o.name == path[0]))
			{
				Transform t = o.transform;
				foreach (var part in path.Skip(1)) t = t?.children.FirstOrDefault(c => c.name == part);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting it keeps the local position and rotation.</summary>
		public Transform parent
		{
			get => parentTransform;
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}
		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	/// <summary>Stand-in only: what the engine's player loop does. The host sets build, which makes
	/// scene n in code, and calls Frame once a frame.</summary>
	public static class Host
	{
		public static Action<int> build;
		public static int level;
		public static bool quit;
		internal static int? next;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		/// <summary>What the last frame's OnGUI calls drew: text or texture, Rect, GUI.color and the
		/// rotation about the pivot at that time.</summary>
		public static readonly List<(string what, Rect rect, Color color, float angle)> drawn = new List<(string, Rect, Color, float)>();
		/// <summary>The clip of each AudioSource.Play, kept until the host clears it.</summary>
		public static readonly List<string> played = new List<string>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Empties the scene and builds scene n; statics stay.</summary>
		public static void Load(int n)
		{
			objects.Clear();
			behaviours.Clear();
			level = n;
			build(n);
		}

		/// <summary>Start for every new behaviour, then Update, then animation time, then OnGUI;
		/// a level asked for during the frame is loaded at its end.</summary>
		public static void Frame()
		{
			var live = behaviours.Where(b => b.isActiveAndEnabled).ToList();
			foreach (var b in live.Where(b => !b.started)) { b.started = true; Send(b, "Start"); }
			foreach (var b in live) Send(b, "Update");
			foreach (var o in objects.Where(o => o.activeInHierarchy))
			{
				o.GetComponent<Animator>()?.Advance(Time.deltaTime);
				o.GetComponent<Animation>()?.Advance(Time.deltaTime);
				o.GetComponent<ParticleSystem>()?.Advance(Time.deltaTime);
			}
			drawn.Clear();
			GUI.color = Color.white;
			GUI.angle = 0;
			foreach (var b in live) Send(b, "OnGUI");
			if (next is int n) { next = null; Load(n); }
		}

		static void Send(MonoBehaviour b, string message)
		{
			var key = (b.GetType(), message);
			if (!messages.TryGetValue(key, out var method))
				messages[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			method?.Invoke(b, null);
		}
	}

	public static class Application
	{
		public static void LoadLevel(int index) => Host.next = index;
		public static void Quit() => Host.quit = true;
	}
}
