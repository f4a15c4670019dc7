// Stand-in for the Unity engine (UnityEngine), not the engine itself: only the members that the scripts
// in src/ call, with the behaviour they rely on. Engine at the end is the host's side: scenes, frames
// and input, driven by example/. There is no renderer, sound or device; rotation is kept, not applied.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object FindObjectOfType(Type type)
		{
			var found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		// The components of that type on active objects, in the order the objects were made.
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (var go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (var c in go.components)
						if (type.IsInstanceOfType(c)) found.Add(c);
			return found.ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target is Component c ? c.gameObject : (GameObject)target).keep = true;
		}

		public static void Destroy(Object target)
		{
			if (target is GameObject go)
			{
				// The object is destroyed at once: live behaviours get OnDisable through Refresh
				// but never OnDestroy. Unity destroys at the end of the frame and sends OnDestroy.
				go.destroyed = true;
				Engine.Refresh(go);
				Engine.Remove(go);
				return;
			}
			// A component is removed at once with neither OnDisable nor OnDestroy, unlike Unity,
			// which sends both.
			var component = (Component)target;
			component.destroyed = true;
			component.gameObject.components.Remove(component);
			if (component is MonoBehaviour mb) Engine.StopRoutines(mb);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && ((object)transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.Refresh(this);
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T t) return t;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			(c as MonoBehaviour)?.Refresh();
			return c;
		}

		public static GameObject Find(string name)
		{
			// This compares the whole name only, taking the earliest made match. Unity also reads
			// a name containing / as a path.
			foreach (var go in Engine.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public void SendMessage(string methodName, object value = null)
		{
			// A message no component answers is dropped silently, whereas Unity's SendMessage logs
			// an error by default.
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) Engine.Send(mb, methodName, value == null ? new object[0] : new[] { value });
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				(this as MonoBehaviour)?.Refresh();
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Delayed { owner = this, name = methodName, due = Engine.now + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(d => d.owner == this && d.name == methodName);
		}

		public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, null, routine); }
		public void StartCoroutine(string methodName) { Engine.StartRoutine(this, methodName, (IEnumerator)Engine.Send(this, methodName)); }

		// Only coroutines started by name stop by name, as in Unity.
		public void StopCoroutine(string methodName)
		{
			foreach (var d in Engine.routines)
				if (d.owner == this && d.name == methodName) d.stopped = true;
		}

		// Sends Awake once, then OnEnable or OnDisable once for each change of "active and enabled".
		internal void Refresh()
		{
			if (destroyed || Engine.building) return;
			if (!awoken && gameObject.activeInHierarchy)
			{
				awoken = true;
				Engine.Send(this, "Awake");
			}
			bool want = awoken && !destroyed && enabled && gameObject.activeInHierarchy;
			if (want == live) return;
			live = want;
			if (!gameObject.activeInHierarchy) Engine.StopRoutines(this);
			Engine.Send(this, want ? "OnEnable" : "OnDisable");
		}
	}

	public class Transform : Component
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 eulerAngles;

		public Vector3 position
		{
			get { return (object)parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = (object)parentT == null ? value : value - parentT.position; }
		}

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 world = position;
				parentT?.children.Remove(this);
				parentT = value;
				value?.children.Add(this);
				position = world;
				Engine.Refresh(gameObject);
			}
		}

		public void Translate(float x, float y, float z) { localPosition = localPosition + new Vector3(x, y, z); }
		/// <summary>
		/// The Space argument is ignored and rotation is never applied, so movement is along the
		/// parent's axes. Unity's default moves along the object's own axes.
		/// </summary>
		public void Translate(float x, float y, float z, Space relativeTo) { Translate(x, y, z); }
		public void Rotate(float x, float y, float z) { eulerAngles = eulerAngles + new Vector3(x, y, z); }

		public Transform FindChild(string name)
		{
			foreach (var child in children)
				if (child.name == name) return child;
			return null;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public enum Space { World, Self }
	public enum KeyCode { None, Escape }

	public static class Time
	{
		/// <summary>
		/// This is fixed at 0.02 every frame, where Unity gives the measured frame time.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float timeSinceLevelLoad { get { return (float)(Engine.now - Engine.levelTime); } }
	}

	public static class Random
	{
		/// <summary>
		/// NextDouble is below 1, so max is never returned, while Unity's float Range includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)(Engine.random.NextDouble() * (max - min)); }
		public static int Range(int min, int max) { return Engine.random.Next(min, max); }
	}

	public static class Input
	{
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.tapped; }
		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
	}

	// Kept for the run, across scene loads.
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are held in memory only and are ints only. Unity also saves them to disk and
		/// stores floats and strings.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioClip : Object { }
	public class Texture2D : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>
		/// Both are empty, so no sound plays, unlike Unity.
		/// </summary>
		public void Play() { }
		public void PlayOneShot(AudioClip shot) { }
	}

	public class ParticleSystem : Component
	{
		public void Play() { }
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Overlaps(BoxCollider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			// Only centres and sizes count, not offset, scale or rotation. Any two enabled boxes
			// trigger, with no isTrigger or Rigidbody2D as Unity requires.
			return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class GUI
	{
		/// <summary>
		/// The rectangle is ignored: the button counts as clicked only on the step whose label
		/// matches the gui command.
		/// </summary>
		public static bool Button(Rect position, string text) { return Engine.guiClick == text; }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.nextLevel = name; }

		public static void Quit()
		{
			Engine.Broadcast("OnApplicationQuit");
			// Unlike Unity, which closes the player, this only broadcasts OnApplicationQuit and
			// marks the run ended.
			Engine.Ended = true;
		}
	}

	// The host's side: registered scenes, the frame loop at a fixed step and the input of one frame.
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Delayed> invokes = new List<Delayed>(), routines = new List<Delayed>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		internal static readonly System.Random random = new System.Random();
		internal static long frame;
		internal static double now, levelTime;
		internal static bool building, tapped;
		internal static string nextLevel, guiClick;
		internal static KeyCode key;

		internal class Delayed
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator routine;
			public long frame;
			public double due;
			public bool stopped;
		}

		public static bool Ended { get; internal set; }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// Destroys all that is not kept, builds the scene with no message sent, then wakes what is active.
		public static void LoadScene(string name)
		{
			foreach (var go in objects.ToArray())
				if (!go.keep && (object)go.transform.parentT == null && !go.destroyed) Object.Destroy(go);
			building = true;
			try { scenes[name](); }
			finally { building = false; }
			levelTime = now;
			foreach (var go in objects.ToArray())
				if ((object)go.transform.parentT == null) Refresh(go);
		}

		// Ends the run and everything in it, kept objects too, so that a new one starts clean.
		public static void Reset()
		{
			foreach (var go in objects.ToArray())
				if ((object)go.transform.parentT == null && !go.destroyed) Object.Destroy(go);
			invokes.Clear();
			routines.Clear();
			touching.Clear();
			frame = 0;
			now = levelTime = 0;
			nextLevel = null;
			Ended = false;
		}

		public static void Step()
		{
			frame++;
			now = frame * (double)FrameTime;
			foreach (var mb in Behaviours())
				if (mb.live && !mb.started)
				{
					mb.started = true;
					Send(mb, "Start");
				}
			Physics();
			foreach (var mb in Behaviours())
				if (mb.live && mb.started) Send(mb, "Update");
			RunInvokes();
			foreach (var d in routines.ToArray())
				if (!d.stopped && frame >= d.frame && now >= d.due - 1e-6) Advance(d);
			routines.RemoveAll(d => d.stopped);
			foreach (var mb in Behaviours())
				if (mb.live) Send(mb, "OnGUI");
			if (nextLevel != null)
			{
				string level = nextLevel;
				nextLevel = null;
				LoadScene(level);
			}
		}

		public static void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !Ended; i--) Step();
		}

		public static void Tap() { tapped = true; Step(); tapped = false; }
		public static void KeyDown(KeyCode code) { key = code; Step(); key = KeyCode.None; }
		public static void ClickGui(string label) { guiClick = label; Step(); guiClick = null; }
		public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }

		internal static void Broadcast(string message, params object[] args)
		{
			foreach (var mb in Behaviours())
				if (mb.live) Send(mb, message, args);
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (var go in objects.ToArray())
				foreach (var c in go.components)
					if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		internal static void Refresh(GameObject go)
		{
			foreach (var c in go.components.ToArray())
				(c as MonoBehaviour)?.Refresh();
			foreach (var child in go.transform.children.ToArray())
				Refresh(child.gameObject);
		}

		internal static void Remove(GameObject go)
		{
			foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject);
			foreach (var c in go.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour mb) StopRoutines(mb);
			}
			go.destroyed = true;
			go.transform.parentT?.children.Remove(go.transform);
			objects.Remove(go);
		}

		// Calls a message by name, private ones too; parameters that the method has and the caller lacks are null.
		internal static object Send(MonoBehaviour target, string message, params object[] args)
		{
			if (!methods.TryGetValue((target.GetType(), message), out MethodInfo method))
			{
				for (var t = target.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == message && (method == null || m.GetParameters().Length == args.Length)) method = m;
				methods[(target.GetType(), message)] = method;
			}
			if (method == null) return null;
			var call = new object[method.GetParameters().Length];
			Array.Copy(args, call, Math.Min(args.Length, call.Length));
			return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, call, null);
		}

		static void RunInvokes()
		{
			while (true)
			{
				Delayed next = null;
				foreach (var d in invokes)
					if (d.due <= now + 1e-6 && (next == null || d.due < next.due)) next = d;
				if (next == null) return;
				invokes.Remove(next);
				if (!next.owner.destroyed) Send(next.owner, next.name);
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, string name, IEnumerator routine)
		{
			var d = new Delayed { owner = owner, name = name, routine = routine };
			routines.Add(d);
			Advance(d);
		}

		static void Advance(Delayed d)
		{
			if (!d.routine.MoveNext())
			{
				d.stopped = true;
				return;
			}
			d.frame = frame + 1;
			d.due = d.routine.Current is WaitForSeconds wait ? now + wait.seconds : 0;
		}

		internal static void StopRoutines(MonoBehaviour owner)
		{
			foreach (var d in routines)
				if (d.owner == owner) d.stopped = true;
		}

		// Trigger enter for each pair of active boxes that starts to overlap, sent to both objects.
		static void Physics()
		{
			var boxes = new List<BoxCollider2D>();
			foreach (var go in objects)
				if (go.activeInHierarchy)
					foreach (var c in go.components)
						if (c is BoxCollider2D box && box.enabled) boxes.Add(box);
			touching.RemoveWhere(p => !boxes.Contains(p.Item1) || !boxes.Contains(p.Item2) || !p.Item1.Overlaps(p.Item2));
			var entering = new List<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].Overlaps(boxes[j]) && touching.Add((boxes[i], boxes[j]))) entering.Add((boxes[i], boxes[j]));
			foreach (var (a, b) in entering)
			{
				if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
				a.gameObject.SendMessage("OnTriggerEnter2D", b);
				b.gameObject.SendMessage("OnTriggerEnter2D", a);
			}
		}
	}
}
