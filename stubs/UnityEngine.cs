// Stand-in for the Unity engine: objects, components, scenes and frames on simulated time, as far as
// the game's scripts use them. Engine is the stand-in's own runtime, driven by the console player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		public static Object Instantiate(Object original) { return Engine.Clone(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object copy = Engine.Clone(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.localRotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal bool active = true, live = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = (Transform)Add(typeof(Transform));
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only a flag is set here. Unlike Unity, which sends OnEnable and OnDisable when
		/// activation changes, no message runs.
		/// </summary>
		public void SetActive(bool value) { active = value; }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() {
			foreach (Component c in components)
				if (c is T) return (T)(object)c;
			return default(T);
		}

		public T[] GetComponents<T>() {
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T) found.Add((T)(object)c);
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)Add(typeof(T)); }

		internal Component Add(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Created(c);
			return c;
		}

		public static GameObject Find(string name) {
			foreach (GameObject g in Engine.objects)
				if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		/// <summary>Calls the named method, private ones too, on every component that has it.</summary>
		public void SendMessage(string methodName) {
			// A method that no component has is skipped silently here, whereas Unity's SendMessage
			// by default logs an error for a message with no receiver.
			foreach (Component c in components.ToArray()) Engine.Call(c, methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
		[NonSerialized] internal bool started;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Vector3 position {
			// The parent's position is added as it is, ignoring its rotation and scale, unlike
			// Unity, which applies the whole parent transform.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void Rotate(float x, float y, float z) { localRotation.eulerAngles += new Vector3(x, y, z); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		/// <summary>
		/// Time advances 0.02 seconds per frame run since start, not by real time as in Unity.
		/// </summary>
		public static float time { get { return Engine.frame * Engine.step; } }
	}

	public enum KeyCode { A, D, S, Space, Escape }

	public static class Input {
		public static Vector3 mousePosition;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static bool click;
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && click; }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static void LoadLevel(string name) { Engine.nextScene = name; }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Resources {
		internal static readonly Dictionary<string, Object> items = new Dictionary<string, Object>();
		public static Object Load(string path) {
			Object found;
			return items.TryGetValue(path, out found) ? found : null;
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("[error] " + message); }
	}

	/// <summary>
	/// Runs scenes frame by frame: Awake when a component is created, Start before its first Update,
	/// then Update, coroutines and LateUpdate; destruction and scene loads take effect at the end of a frame.
	/// </summary>
	public static class Engine {
		public const float step = 0.02f;
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string sceneName;
		public static bool quit;
		internal static int frame, loadedAt;
		internal static string nextScene;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static List<Component> unwoken;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wake;
			public int stepped;
		}

		/// <summary>Replaces the scene with the one built for the name; its components wake once it is built.</summary>
		internal static void Load(string name) {
			foreach (GameObject g in objects) {
				foreach (Component c in g.components) c.destroyed = true;
				g.destroyed = true;
			}
			objects = new List<GameObject>();
			routines.Clear();
			doomed.Clear();
			sceneName = name;
			loadedAt = frame;
			Hold();
			scenes[name]();
			Release();
		}

		/// <summary>Takes a built object and its children out of the scene, to serve as a prefab.</summary>
		internal static GameObject Prefab(GameObject g) {
			g.live = false;
			objects.Remove(g);
			foreach (Transform child in g.transform.children) Prefab(child.gameObject);
			return g;
		}

		internal static void Frame() {
			frame++;
			if (Input.click && Camera.main != null) {
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
				if (hit) hit.collider.gameObject.SendMessage("OnMouseDown");
			}
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
						if (b.enabled) running.Add(b);
			foreach (MonoBehaviour b in running)
				if (!b.started && !b.destroyed) {
					b.started = true;
					Call(b, "Start");
				}
			foreach (MonoBehaviour b in running)
				if (!b.destroyed) Call(b, "Update");
			foreach (Routine r in routines.ToArray())
				if (r.owner.destroyed) routines.Remove(r);
				else if (r.stepped < frame && Time.time + 1e-4f >= r.wake) Step(r);
			foreach (MonoBehaviour b in running)
				if (!b.destroyed) Call(b, "LateUpdate");
			foreach (KeyValuePair<Object, float> d in doomed.ToArray())
				if (Time.time >= d.Value) {
					doomed.Remove(d);
					Kill(d.Key);
				}
			Input.keys.Clear();
			Input.click = false;
			if (nextScene != null) {
				string name = nextScene;
				nextScene = null;
				Load(name);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r) {
			r.stepped = frame;
			try {
				if (!r.body.MoveNext()) {
					routines.Remove(r);
					return;
				}
			} catch (Exception e) {
				Debug.LogError(e);
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wake = wait == null ? 0 : Time.time + wait.seconds;
		}

		/// <summary>Calls a parameterless method by name, as Unity's messages do; an exception is logged, as in Unity.</summary>
		internal static void Call(Component c, string name) {
			string key = c.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			if (m == null) return;
			try {
				m.Invoke(c, null);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
		}

		static void Hold() { unwoken = new List<Component>(); }

		static void Release() {
			List<Component> waking = unwoken;
			unwoken = null;
			foreach (Component c in waking)
				if (c.gameObject.live && !c.destroyed) Call(c, "Awake");
		}

		/// <summary>
		/// Awake runs as soon as the component exists, or once its scene or clone is built, even on
		/// an inactive object. Unity waits until the object is first active.
		/// </summary>
		internal static void Created(Component c) {
			if (unwoken != null) unwoken.Add(c);
			else if (c.gameObject.live) Call(c, "Awake");
		}

		/// <summary>
		/// No OnDestroy message is sent, unlike Unity, which calls OnDestroy on a destroyed script
		/// that has been active.
		/// </summary>
		static void Kill(Object o) {
			GameObject g = o as GameObject;
			if (g == null) {
				Component c = (Component)o;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
			if (g.transform.parentTransform != null) g.transform.parentTransform.children.Remove(g.transform);
			objects.Remove(g);
			foreach (Component c in g.components) c.destroyed = true;
			g.destroyed = true;
		}

		/// <summary>
		/// Copies an object with its children and components into the scene. Field values are copied;
		/// references into the original point at the copy's counterparts, and lists are copied.
		/// </summary>
		internal static Object Clone(Object original) {
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			Hold();
			GameObject copy = CopyTree(root, null, map);
			copy.name = root.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			Release();
			return map[original];
		}

		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map) {
			GameObject c = new GameObject(g.name) { tag = g.tag, layer = g.layer, active = g.active };
			map[g] = c;
			map[g.transform] = c.transform;
			c.transform.localPosition = parent == null ? g.transform.position : g.transform.localPosition;
			c.transform.localScale = g.transform.localScale;
			c.transform.localRotation = g.transform.localRotation;
			if (parent != null) {
				c.transform.parentTransform = parent;
				parent.children.Add(c.transform);
			}
			foreach (Component part in g.components)
				if (!(part is Transform)) map[part] = c.Add(part.GetType());
			foreach (Transform child in g.transform.children) CopyTree(child.gameObject, c.transform, map);
			return c;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized) f.SetValue(to, Counterpart(f.GetValue(from), map));
		}

		static object Counterpart(object value, Dictionary<Object, Object> map) {
			Object found;
			if (value is Object && map.TryGetValue((Object)value, out found)) return found;
			IList list = value as IList;
			if (list == null || value is Array) return value;
			IList copy = (IList)Activator.CreateInstance(value.GetType());
			foreach (object item in list) copy.Add(Counterpart(item, map));
			return copy;
		}
	}
}
