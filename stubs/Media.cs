// Stand-in for the Unity engine's sound, camera, collider and texture types (UnityEngine.dll).
// There is no sound device: each Play, PlayOneShot and Stop prints one line, so that a run shows
// what would be heard. Texture2D hands its PNG encoding to SkiaSharp.
using System;
using SkiaSharp;

namespace UnityEngine {

	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		public bool playOnAwake = true;
		public bool loop;
		public float volume = 1;
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
			Say ("plays", clip);
		}

		public void Stop () {
			isPlaying = false;
			Say ("stops", clip);
		}

		public void PlayOneShot (AudioClip clip) {
			Say ("plays once", clip);
		}

		void Say (string what, AudioClip sound) {
			Console.WriteLine ("[sound] " + gameObject.name + " " + what + " " + (sound == null ? "nothing" : sound.name) + " at volume " + volume);
		}
	}

	public class Camera : Behaviour {
		const float width = 960;
		const float height = 640;

		/// <summary>
		/// The camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag ("MainCamera");
				return go == null ? null : go.GetComponent<Camera> ();
			}
		}

		/// <summary>
		/// One screen pixel is one world unit; the screen's centre is the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return transform.position + new Vector3 (position.x - width / 2, position.y - height / 2, position.z);
		}
	}

	/// <summary>
	/// What the physics reports a contact with; its tag tells the scripts what was met.
	/// </summary>
	public class Collider : Component {
	}

	public class Texture2D : Object {
		int width;
		int height;

		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}

		public byte[] EncodeToPNG () {
			using (SKBitmap bitmap = new SKBitmap (width, height)) {
				bitmap.Erase (SKColors.Transparent);
				using (SKData data = bitmap.Encode (SKEncodedImageFormat.Png, 100)) {
					return data.ToArray ();
				}
			}
		}
	}
}
