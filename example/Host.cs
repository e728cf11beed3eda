// The start: `dotnet run --project example` plays the game, `-- Demo` the SDK's demo scene. It
// builds the scenes (Scenes.cs) and plays frames of 1/30 s from typed commands, one a line,
// passing on what Unity and the phone would: taps on tk2d buttons, keys, the pointer, contacts
// from the physics, OnGUI buttons, the app going to the background and the editor's SDK button.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host {
	static string[] buttons = { "enterGame", "startGame", "changeMusic", "pauseButton", "pauseContine", "pausetReturn", "overReturn", "freeBack", "share", "revive", "upButtonDown", "upButtonUp", "downButtonDown", "downButtonUp" };
	static bool paused;

	public static void Main (string[] args) {
		Start (args.Length > 0 && args [0] == "Demo" ? 2 : 0);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (!Command (line)) return;
		}
		Command ("quit");
	}

	public static void Start (int level) {
		paused = false;
		EngineLoop.Start (Scenes.Names, Scenes.Build, level);
	}

	/// <summary>
	/// Plays one command line; false after quit. Each input is followed by one frame.
	/// </summary>
	public static bool Command (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w.Length == 0 ? string.Empty : w [0]) {
			case "":
				return true;
			case "wait":
				for (int frames = (int)Math.Round (Number (w [1]) / EngineLoop.FrameStep); frames > 0; frames--) {
					EngineLoop.Frame ();
				}
				return true;
			case "show":
				Console.WriteLine ("level " + Application.loadedLevelName);
				foreach (GameObject go in EngineLoop.objects.Where (g => g.transform.parent == null).ToList ()) {
					Show (go, string.Empty);
				}
				return true;
			case "quit":
				EngineLoop.Broadcast ("OnApplicationQuit", null);
				PlayerPrefs.Save ();
				return false;
			case "click":
				GameObject target = EngineLoop.objects.FirstOrDefault (g => g.activeInHierarchy && g.components.OfType<MonoBehaviour> ().Any (b => EngineLoop.Handler (b, w [1]) != null));
				if (!buttons.Contains (w [1]) || target == null) {
					Console.WriteLine ("no button sends " + w [1]);
					return true;
				}
				target.SendMessage (w [1]);
				break;
			case "key":
				Input.SetKey ((KeyCode)Enum.Parse (typeof(KeyCode), w [2]), w [1] == "down");
				break;
			case "touch":
			case "leave":
				GameObject part = EngineLoop.objects.First (g => g.name == w [1] && g.activeInHierarchy);
				part.SendMessage (w [0] == "touch" ? "OnTriggerEnter" : "OnTriggerExit", Other (w [2]));
				break;
			case "mouse":
				Input.SetMouse (w [1] != "up", w [1] == "up" ? Input.mousePosition : new Vector3 (Number (w [2]), Number (w [3]), 0));
				break;
			case "gui":
				GUI.pressed.Add (string.Join (" ", w.Skip (1)));
				break;
			case "sleep":
				paused = !paused;
				EngineLoop.Broadcast ("OnApplicationPause", paused);
				break;
			case "config":
				EasySDK.Instance.SSWSdkConfig (w [1]);
				break;
			default:
				Console.WriteLine ("unknown command: " + line);
				return true;
			}
		} catch (Exception e) {
			Console.WriteLine ("cannot play '" + line + "': " + e.Message);
			return true;
		}
		EngineLoop.Frame ();
		return true;
	}

	static float Number (string text) {
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// What the physics reports as met: an object with that tag in the scene, or a new one.
	/// </summary>
	static Collider Other (string tag) {
		GameObject other = EngineLoop.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy && g.GetComponent<Collider> () != null);
		if (other == null) {
			other = new GameObject (tag);
			other.tag = tag;
			other.AddComponent<Collider> ();
		}
		return other.GetComponent<Collider> ();
	}

	static void Show (GameObject go, string indent) {
		if (!go.activeSelf) return;
		string line = indent + go.name + " " + go.transform.position;
		tk2dTextMesh text = go.GetComponent<tk2dTextMesh> ();
		tk2dSlicedSprite sprite = go.GetComponent<tk2dSlicedSprite> ();
		tk2dSpriteAnimator animator = go.GetComponent<tk2dSpriteAnimator> ();
		AudioSource audio = go.GetComponent<AudioSource> ();
		if (go.transform.localScale != new Vector3 (1, 1, 1)) line += " scale " + go.transform.localScale;
		if (text != null) line += " text \"" + text.text + "\"";
		if (sprite != null) line += " sprite " + sprite.spriteName;
		if (animator != null) line += " animation " + animator.clipName;
		if (audio != null) line += " sound " + (audio.clip == null ? "none" : audio.clip.name) + " at volume " + audio.volume + (audio.isPlaying ? " playing" : string.Empty);
		Console.WriteLine (line);
		foreach (Transform child in go.transform.children) {
			Show (child.gameObject, indent + "  ");
		}
	}
}
