// Stands in for the Unity engine: Rigidbody, Renderer, Camera, audio, animation, collisions and GUI.
// Not the engine: a plain replacement with only the members that the scripts and the example call.
// No physics or rendering runs: the host moves objects and delivers contacts, and reads what was drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Rigidbody : Component {
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;

		// The force, turned by the body's rotation, acts for one step of 0.02 s on a mass of 1;
		// only the velocity is kept, for the host to read.
		public void AddRelativeForce (Vector3 force) {
			Vector3 change = transform.rotation.Rotate (force * 0.02f);
			velocity = new Vector3 (velocity.x + change.x, velocity.y + change.y, velocity.z + change.z);
		}
	}

	public class Renderer : Component {
		public Material material;
	}

	public class Material : Object { }

	public class AudioClip : Object { }

	public class GUISkin : Object { }

	public class Collider : Component { }

	public class Collision {
		public readonly Collider collider;

		public Collision (Collider collider) {
			this.collider = collider;
		}
	}

	// Each clip played writes one line: sound NAME.
	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
			PlayClipAtPoint (clip, transform.position);
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Console.WriteLine ("sound " + clip.name);
		}
	}

	public class Animation : Component {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	// An orthographic camera of size 5 (half the screen height in world units), looking along z.
	public class Camera : Component {
		const float size = 5;

		public static Camera main {
			get {
				GameObject camera = GameObject.FindGameObjectWithTag ("MainCamera");
				return camera == null ? null : camera.Get<Camera> ();
			}
		}

		static float unit { get { return 2 * size / Screen.height; } }

		public Vector3 ScreenToWorldPoint (Vector3 point) {
			Vector3 eye = transform.position;
			return new Vector3 (eye.x + (point.x - Screen.width / 2f) * unit, eye.y + (point.y - Screen.height / 2f) * unit, eye.z + point.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 point) {
			Vector3 eye = transform.position;
			return new Vector3 ((point.x - eye.x) / unit + Screen.width / 2f, (point.y - eye.y) / unit + Screen.height / 2f, point.z - eye.z);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class GUI {
		public static GUISkin skin;
		public static Color color;
		public static readonly List<string> texts = new List<string> (); // drawn this frame, in order

		public static void Box (Rect position, string text) {
			texts.Add (text);
		}

		public static void Label (Rect position, string text) {
			texts.Add (text);
		}
	}
}
