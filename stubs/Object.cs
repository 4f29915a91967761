// Stands in for the Unity engine: Object, Component, MonoBehaviour, GameObject and Transform.
// Not the engine: a plain replacement with only the members that the scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;

		// Copies a whole object (or the object of a component) into the scene and returns the
		// copy, or the copy's matching component.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			for (int i = 1; i < source.components.Count; i++) {
				Component part = (Component)source.components[i].MemberwiseClone ();
				part.gameObject = copy;
				copy.components.Add (part);
			}
			return component != null ? copy.components[source.components.IndexOf (component)] : copy;
		}

		// The object leaves the scene at the end of the frame.
		public static void Destroy (GameObject obj) {
			Engine.destroyed.Add (obj);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.Get<AudioSource> (); } }
		public Animation animation { get { return gameObject.animation; } }
		public string tag { get { return gameObject.tag; } }

		public Component GetComponent (string type) {
			return gameObject.GetComponent (type);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void Invoke (string methodName, float time) {
			InvokeRepeating (methodName, time, -1);
		}

		// A negative rate calls the method once.
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.timers.Add (new Engine.Timer { owner = this, method = methodName, due = Engine.time + time, rate = repeatRate });
		}

		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (new Engine.Timer { owner = this, routine = routine });
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";

		// A new object is in the scene; the host keeps a prefab out of it by removing it from Engine.scene.
		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return Get<Rigidbody> (); } }
		public Renderer renderer { get { return Get<Renderer> (); } }
		public Animation animation { get { return Get<Animation> (); } }

		public Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component GetComponent (string type) {
			return components.Find (component => component.GetType ().Name == type);
		}

		internal T Get<T> () where T : Component {
			return (T)components.Find (component => component is T);
		}

		// Calls the method of that name on every component that has one, with the value where it takes one.
		public void SendMessage (string methodName, object value) {
			foreach (Component component in components.ToArray ())
				Engine.Send (component, methodName, value);
		}

		public static GameObject Find (string name) {
			return Engine.scene.Find (gameObject => gameObject.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.scene.Find (gameObject => gameObject.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.scene.FindAll (gameObject => gameObject.tag == tag).ToArray ();
		}
	}

	public class Transform : Component {
		Vector3 place;
		Transform above;
		readonly List<Transform> children = new List<Transform> ();
		public Quaternion rotation = new Quaternion (0, 0, 0, 1);
		public Vector3 localScale = new Vector3 (1, 1, 1);

		// Children move with their parent.
		public Vector3 position {
			get { return place; }
			set {
				foreach (Transform child in children)
					child.position = new Vector3 (child.place.x + value.x - place.x, child.place.y + value.y - place.y, child.place.z + value.z - place.z);
				place = value;
			}
		}

		public Transform parent {
			get { return above; }
			set {
				if (above != null)
					above.children.Remove (this);
				above = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		// Moves along the object's own axes.
		public void Translate (Vector3 translation) {
			Vector3 step = rotation.Rotate (translation);
			position = new Vector3 (place.x + step.x, place.y + step.y, place.z + step.z);
		}
	}
}
