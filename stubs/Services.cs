// Stand-in for the Unity engine's services and values (UnityEngine.dll): time, input, the
// application, PlayerPrefs, logging, resources, the immediate-mode GUI and the math types, as far
// as the game's scripts use them. The host in example/ sets the input for each frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine {

	public static class Time {
		/// <summary>
		/// The frame step times timeScale.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	/// <summary>
	/// Down and Up are true only in the frame of the change.
	/// </summary>
	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		static HashSet<KeyCode> before = new HashSet<KeyCode> ();
		static bool mouse;
		static bool mouseBefore;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKey (KeyCode key) {
			return held.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return held.Contains (key) && !before.Contains (key);
		}

		public static bool GetKeyUp (KeyCode key) {
			return !held.Contains (key) && before.Contains (key);
		}

		public static bool GetMouseButtonDown (int button) {
			return mouse && !mouseBefore;
		}

		public static bool GetMouseButtonUp (int button) {
			return !mouse && mouseBefore;
		}

		internal static void SetKey (KeyCode key, bool down) {
			if (down) held.Add (key); else held.Remove (key);
		}

		internal static void SetMouse (bool down, Vector3 position) {
			mouse = down;
			mousePosition = position;
		}

		internal static void EndFrame () {
			before = new HashSet<KeyCode> (held);
			mouseBefore = mouse;
		}

		internal static void Clear () {
			held.Clear ();
			before.Clear ();
			mouse = mouseBefore = false;
		}
	}

	public static class Application {
		/// <summary>
		/// The folder that plays Unity's Assets folder: src/ unless set otherwise.
		/// </summary>
		public static string dataPath = typeof(Application).Assembly.GetCustomAttributes<AssemblyMetadataAttribute> ().First (a => a.Key == "DataPath").Value;

		/// <summary>
		/// The stand-in plays the phone that the game ships on.
		/// </summary>
		public static RuntimePlatform platform {
			get { return RuntimePlatform.Android; }
		}

		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// The level is loaded after the frame.
		/// </summary>
		public static void LoadLevel (int index) {
			EngineLoop.nextLevel = index;
		}
	}

	/// <summary>
	/// Kept in a JSON file, read at first use and written by Save.
	/// </summary>
	public static class PlayerPrefs {
		static string file = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData), "unity3d", "PlayerPrefs.json");
		static Dictionary<string, string> values;

		/// <summary>
		/// Setting another file drops what was read from the last one.
		/// </summary>
		public static string path {
			get { return file; }
			set { file = value; values = null; }
		}

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = File.Exists (file) ? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (file)) : new Dictionary<string, string> ();
				}
				return values;
			}
		}

		static string Get (string key, string type) {
			string value;
			return Values.TryGetValue (key, out value) && value.StartsWith (type) ? value.Substring (type.Length) : null;
		}

		public static void SetInt (string key, int value) {
			Values [key] = "i:" + value;
		}

		public static void SetFloat (string key, float value) {
			Values [key] = "f:" + value.ToString (CultureInfo.InvariantCulture);
		}

		public static void SetString (string key, string value) {
			Values [key] = "s:" + value;
		}

		public static int GetInt (string key, int defaultValue) {
			string value = Get (key, "i:");
			return value == null ? defaultValue : int.Parse (value);
		}

		public static int GetInt (string key) {
			return GetInt (key, 0);
		}

		public static float GetFloat (string key, float defaultValue) {
			string value = Get (key, "f:");
			return value == null ? defaultValue : float.Parse (value, CultureInfo.InvariantCulture);
		}

		public static float GetFloat (string key) {
			return GetFloat (key, 0);
		}

		public static string GetString (string key, string defaultValue) {
			return Get (key, "s:") ?? defaultValue;
		}

		public static string GetString (string key) {
			return GetString (key, string.Empty);
		}

		public static bool HasKey (string key) {
			return Values.ContainsKey (key);
		}

		public static void DeleteKey (string key) {
			Values.Remove (key);
		}

		public static void DeleteAll () {
			Values.Clear ();
		}

		public static void Save () {
			Directory.CreateDirectory (Path.GetDirectoryName (file));
			File.WriteAllText (file, JsonSerializer.Serialize (Values));
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogError (object message) {
			Console.WriteLine ("Error: " + message);
		}
	}

	public static class Resources {
		static string[] audio = { ".wav", ".ogg", ".mp3" };

		/// <summary>
		/// A file named path.* under dataPath/Resources; an audio file comes back as an AudioClip.
		/// </summary>
		public static Object Load (string path) {
			string folder = Path.Combine (Application.dataPath, "Resources");
			string found = Directory.Exists (folder) ? Directory.GetFiles (folder, path + ".*").FirstOrDefault () : null;
			return found != null && audio.Contains (Path.GetExtension (found)) ? new AudioClip (path) : null;
		}
	}

	public static class GUI {
		internal static List<string> pressed = new List<string> ();

		/// <summary>
		/// True once, in the OnGUI after the host pressed the button with this text.
		/// </summary>
		public static bool Button (Rect position, string text) {
			return pressed.Remove (text);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public static Vector3 zero = new Vector3 (0, 0, 0);
		public static Vector3 left = new Vector3 (-1, 0, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static bool operator == (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
		}

		public static bool operator != (Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Vector3 && this == (Vector3)other;
		}

		public override int GetHashCode () {
			return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode ();
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public static Quaternion identity = new Quaternion ();
	}

	public struct Rect {
		public Rect (float x, float y, float width, float height) {
		}
	}

	public enum KeyCode {
		A,
		S,
		UpArrow,
		DownArrow,
		Escape,
	}

	public enum RuntimePlatform {
		Android,
	}
}
