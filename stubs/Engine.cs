// Stand-in for the Unity engine's core (UnityEngine.dll): objects, components, transforms, the
// frame loop, messages and coroutines, as far as the game's scripts and the host in example/ use
// them. Nothing is drawn and there is no physics: the host sends the messages Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			EngineLoop.doomed.Add (obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static Object FindObjectOfType (Type type) {
			return EngineLoop.Active<Component> ().FirstOrDefault (type.IsInstanceOfType);
		}

		/// <summary>
		/// Clones a GameObject with its children and components, field values copied; a component
		/// is cloned with its GameObject and its copy comes back.
		/// </summary>
		public static Object Instantiate (Object original) {
			Component component = original as Component;
			if (component != null) {
				GameObject copy = (GameObject)Instantiate (component.gameObject);
				return copy.components [component.gameObject.components.IndexOf (component)];
			}
			GameObject clone = Clone ((GameObject)original, null);
			clone.name = original.name + "(Clone)";
			EngineLoop.Awaken (clone);
			return clone;
		}

		static GameObject Clone (GameObject source, Transform parent) {
			GameObject go = new GameObject (source.name);
			go.tag = source.tag;
			go.active = source.active;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.rotation = source.transform.rotation;
			foreach (Component c in source.components.Skip (1)) {
				Component copy = (Component)c.MemberwiseClone ();
				copy.gameObject = go;
				copy.awoken = copy.started = false;
				go.components.Add (copy);
			}
			foreach (Transform child in source.transform.children.ToList ()) {
				Clone (child.gameObject, go.transform);
			}
			return go;
		}

		// A destroyed object equals null, as in Unity.
		public static bool operator == (Object a, Object b) {
			if (ReferenceEquals (a, b)) return true;
			if (ReferenceEquals (a, null)) return b.destroyed;
			if (ReferenceEquals (b, null)) return a.destroyed;
			return false;
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return base.Equals (other);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool kept;
		internal bool prefab;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			EngineLoop.objects.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		internal bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
			EngineLoop.Awaken (this);
		}

		/// <summary>
		/// Runs Awake at once on an active object in the scene.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			EngineLoop.Awaken (this);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return EngineLoop.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}

		/// <summary>
		/// Calls the method on every script of this object that has it, private ones too.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) {
				EngineLoop.Send (b, methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken;
		internal bool started;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public AudioSource audio {
			get { return gameObject.GetComponent<AudioSource> (); }
		}

		public Camera camera {
			get { return gameObject.GetComponent<Camera> (); }
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (string methodName) {
			if (destroyed) throw new MissingReferenceException ("The object of type '" + GetType ().Name + "' has been destroyed but you are still trying to access it.");
			EngineLoop.Step (new EngineLoop.Coroutine { owner = this, name = methodName, routine = EngineLoop.Send (this, methodName, null) as IEnumerator });
		}

		public void StopCoroutine (string methodName) {
			EngineLoop.coroutines.RemoveAll (c => c.owner == this && c.name == methodName);
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// A new parent keeps the world position.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
				position = world;
			}
		}

		public void Translate (Vector3 translation) {
			localPosition = localPosition + translation;
		}
	}

	public class MissingReferenceException : Exception {
		public MissingReferenceException (string message) : base (message) {
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// What Unity's player does around the scripts: builds levels, plays frames of 1/30 s (Start,
	/// Update, OnGUI, coroutines, then the frame's destroys and level load). The host drives it.
	/// </summary>
	public static class EngineLoop {
		public const float FrameStep = 1 / 30f;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Object> doomed = new List<Object> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static int nextLevel = -1;
		static double clock;
		static bool loading;
		static string[] levelNames;
		static Action<int> buildLevel;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		internal class Coroutine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator routine;
			public double resumeAt;
		}

		/// <summary>
		/// Clears the world and loads the level; build(n) makes level n's objects, as its scene
		/// file would.
		/// </summary>
		public static void Start (string[] names, Action<int> build, int level) {
			objects.Clear ();
			doomed.Clear ();
			coroutines.Clear ();
			clock = 0;
			Time.timeScale = 1;
			Input.Clear ();
			levelNames = names;
			buildLevel = build;
			Load (level);
		}

		/// <summary>
		/// Takes an object and its children out of the scene: a prefab that only Instantiate copies.
		/// </summary>
		public static void Prefab (GameObject go) {
			go.prefab = true;
			objects.Remove (go);
			foreach (Transform child in go.transform.children) {
				Prefab (child.gameObject);
			}
		}

		/// <summary>
		/// Sends a message to every active script, as Unity does with OnApplicationPause and
		/// OnApplicationQuit.
		/// </summary>
		public static void Broadcast (string message, object value) {
			foreach (MonoBehaviour b in Active<MonoBehaviour> ()) {
				Send (b, message, value);
			}
		}

		public static void Frame () {
			Time.deltaTime = FrameStep * Time.timeScale;
			clock += Time.deltaTime;
			foreach (MonoBehaviour b in Active<MonoBehaviour> ().Where (b => !b.started)) {
				b.started = true;
				Send (b, "Start", null);
			}
			foreach (string message in new[] { "Update", "OnGUI" }) {
				foreach (MonoBehaviour b in Active<MonoBehaviour> ()) {
					if (!b.destroyed && b.gameObject.activeInHierarchy) Send (b, message, null);
				}
			}
			foreach (Coroutine c in coroutines.ToList ()) {
				if (coroutines.Contains (c) && clock >= c.resumeAt - 1e-4) Step (c);
			}
			Input.EndFrame ();
			GUI.pressed.Clear ();
			foreach (Object o in doomed.ToList ()) {
				Kill (o as GameObject ?? ((Component)o).gameObject);
			}
			doomed.Clear ();
			if (nextLevel >= 0) {
				int level = nextLevel;
				nextLevel = -1;
				Load (level);
			}
		}

		static void Load (int level) {
			foreach (GameObject go in objects.Where (g => g.transform.parent == null && !g.kept).ToList ()) {
				Kill (go);
			}
			Application.loadedLevelName = levelNames [level];
			loading = true;
			buildLevel (level);
			loading = false;
			foreach (GameObject go in objects.Where (g => g.transform.parent == null).ToList ()) {
				Awaken (go);
			}
		}

		static void Kill (GameObject go) {
			if (go.destroyed) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().Where (b => b.awoken)) {
				Send (b, "OnDestroy", null);
			}
			go.destroyed = true;
			go.components.ForEach (c => c.destroyed = true);
			objects.Remove (go);
			coroutines.RemoveAll (c => c.owner.gameObject == go);
			foreach (Transform child in go.transform.children.ToList ()) {
				Kill (child.gameObject);
			}
			go.transform.parent = null;
		}

		/// <summary>
		/// Awake for the scripts of an active object in the scene that have not woken yet, and for
		/// its children.
		/// </summary>
		internal static void Awaken (GameObject go) {
			if (loading || go.prefab || !go.activeInHierarchy) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().Where (b => !b.awoken).ToList ()) {
				b.awoken = true;
				Send (b, "Awake", null);
				// Unity tells each script after Awake that the app is not paused.
				Send (b, "OnApplicationPause", false);
			}
			foreach (Transform child in go.transform.children.ToList ()) {
				Awaken (child.gameObject);
			}
		}

		internal static List<T> Active<T> () {
			return objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToList ();
		}

		internal static void Step (Coroutine c) {
			coroutines.Remove (c);
			if (c.routine == null || c.owner.destroyed) return;
			try {
				if (!c.routine.MoveNext ()) return;
			} catch (Exception e) {
				Debug.LogError (e.GetType ().Name + ": " + e.Message + " in " + c.owner.GetType ().Name + "." + c.name);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = clock + (wait == null ? 0 : wait.seconds);
			coroutines.Add (c);
		}

		internal static MethodInfo Handler (MonoBehaviour b, string message) {
			string key = b.GetType ().FullName + "." + message;
			MethodInfo method;
			if (!methods.TryGetValue (key, out method)) {
				method = b.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault (m => m.Name == message);
				methods [key] = method;
			}
			return method;
		}

		/// <summary>
		/// Calls a script's method by name, with the value if it takes one. An exception is logged
		/// and the game goes on, as in Unity.
		/// </summary>
		internal static object Send (MonoBehaviour b, string message, object value) {
			MethodInfo method = Handler (b, message);
			if (method == null) return null;
			try {
				return method.Invoke (b, method.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException.GetType ().Name + ": " + e.InnerException.Message + " in " + b.GetType ().Name + "." + message);
				return null;
			}
		}
	}
}
