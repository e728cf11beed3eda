// Each test plays a fresh launch: the game's statics as at start, its own PlayerPrefs file, its
// own copy of the Assets folder's files, and the host's logo scene.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Playing {
	static readonly string assets = Application.dataPath;
	protected readonly string folder = Directory.CreateTempSubdirectory ().FullName;

	protected Playing () {
		foreach (string name in new[] { "Plugins", "Resources" }) {
			foreach (string file in Directory.GetFiles (Path.Combine (assets, name), "*", SearchOption.AllDirectories)) {
				string copy = Path.Combine (folder, Path.GetRelativePath (assets, file));
				Directory.CreateDirectory (Path.GetDirectoryName (copy));
				File.Copy (file, copy);
			}
		}
		Application.dataPath = folder;
		Relaunch ();
	}

	/// <summary>
	/// As a new process would: statics reset, PlayerPrefs read again from the file.
	/// </summary>
	protected void Relaunch () {
		foreach (Type type in typeof(ButtonScript).Assembly.GetTypes ()) {
			if (type.ContainsGenericParameters) continue;
			foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (!field.IsLiteral && !field.IsInitOnly) field.SetValue (null, null);
			}
			// Reflection will not run a type initializer twice; its code can be called directly.
			if (type.TypeInitializer != null) unsafe {
				((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer ()) ();
			}
		}
		PlayerPrefs.path = Path.Combine (folder, "prefs.json");
		Host.Start (0);
	}

	/// <summary>
	/// Plays host commands in the running game; returns what was printed.
	/// </summary>
	protected static string Play (params string[] commands) {
		return Capture (() => Array.ForEach (commands, c => Host.Command (c)));
	}

	protected static string Capture (Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	protected static T Find<T> () where T : UnityEngine.Object {
		return (T)UnityEngine.Object.FindObjectOfType (typeof(T));
	}
}
