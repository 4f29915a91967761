// Stands in for the Unity engine: the frame loop, Application, Time, Screen and Input.
// Not the engine: a plain replacement with only the members that the scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	// The engine's own part, driven by the host: the scene, the frame loop and scene loading.
	public static class Engine {
		public static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly List<GameObject> destroyed = new List<GameObject> ();
		internal static readonly List<Timer> timers = new List<Timer> ();
		internal static double time;
		internal static int pendingLevel = -1;

		// An invoke (method) or a coroutine (routine) waiting for its time.
		internal class Timer {
			internal MonoBehaviour owner;
			internal string method;
			internal IEnumerator routine;
			internal double due;
			internal float rate;
		}

		// One frame of 0.02 s: Start on new behaviours, FixedUpdate (not while timeScale is 0),
		// Update, due invokes and coroutines on scaled time, OnGUI, then destroys and a pending load.
		public static void Frame () {
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (!behaviour.started) {
					behaviour.started = true;
					Send (behaviour, "Start", null);
				}
			}
			if (Time.timeScale > 0)
				Broadcast ("FixedUpdate");
			Broadcast ("Update");
			time += Time.deltaTime;
			foreach (Timer timer in timers.ToArray ()) {
				if (timer.due > time + 0.000001)
					continue;
				timers.Remove (timer);
				if (timer.routine != null) {
					Resume (timer);
				} else {
					Send (timer.owner, timer.method, null);
					if (timer.rate >= 0) {
						timer.due += timer.rate;
						timers.Add (timer);
					}
				}
			}
			GUI.texts.Clear ();
			Broadcast ("OnGUI");
			Input.EndFrame ();
			foreach (GameObject gameObject in destroyed)
				scene.Remove (gameObject);
			destroyed.Clear ();
			timers.RemoveAll (timer => !scene.Contains (timer.owner.gameObject));
			if (pendingLevel >= 0)
				Load (pendingLevel);
		}

		// Every scene object goes, and the host builds the scene of that index.
		public static void Load (int level) {
			pendingLevel = -1;
			scene.Clear ();
			destroyed.Clear ();
			timers.Clear ();
			Application.loadedLevel = level;
			Application.build (level);
		}

		internal static void Resume (Timer timer) {
			try {
				if (!timer.routine.MoveNext ())
					return;
			} catch (Exception e) {
				Report (timer.owner, "coroutine", e);
				return;
			}
			WaitForSeconds wait = timer.routine.Current as WaitForSeconds;
			timer.due = time + (wait != null ? wait.seconds : 0);
			timers.Add (timer);
		}

		// A message is found by name and called with its one argument, or with none.
		internal static void Send (Component target, string message, object argument) {
			MethodInfo method = target.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke (target, method.GetParameters ().Length == 1 ? new[] { argument } : null);
			} catch (TargetInvocationException e) {
				Report (target, message, e.InnerException);
			}
		}

		// As in the engine, a script's error is logged and the frame goes on.
		static void Report (Component target, string message, Exception e) {
			Console.Error.WriteLine ("error in " + target.GetType ().Name + "." + message + ": " + e);
		}

		static void Broadcast (string message) {
			foreach (MonoBehaviour behaviour in Behaviours ())
				if (behaviour.started)
					Send (behaviour, message, null);
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject gameObject in scene.ToArray ())
				foreach (Component component in gameObject.components)
					if (component is MonoBehaviour)
						behaviours.Add ((MonoBehaviour)component);
			return behaviours;
		}
	}

	public static class Application {
		public static string[] levels; // the scenes' names by index, handed in by the host
		public static Action<int> build; // the host's builder of a scene by index
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return levels[loadedLevel]; } }

		// Takes effect at the end of the frame.
		public static void LoadLevel (int index) {
			Engine.pendingLevel = index;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 600;
	}

	public enum KeyCode { Space, Escape, P, R }

	// The host presses and releases keys; a key is down or up for the one frame after it changes.
	public static class Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) { return held.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains (key); }

		public static void Press (KeyCode key) {
			held.Add (key);
			down.Add (key);
		}

		public static void Release (KeyCode key) {
			held.Remove (key);
			up.Add (key);
		}

		internal static void EndFrame () {
			down.Clear ();
			up.Clear ();
		}
	}
}
