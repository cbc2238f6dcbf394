// Stand-in for the Unity engine, not the engine: its objects and components, with only the
// members that the game's scripts call. Positions are world positions; there is no rotation, and
// a child does not move with its parent. Host.cs runs them as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum Space { World, Self }

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object {
		public virtual string name { get; set; }

		//copies the component's object with its children under parent, and gives the copy's component
		public static T Instantiate<T> (T original, Transform parent) where T : Component {
			GameObject source = original.gameObject;
			return (T)source.Copy (parent).components [source.components.IndexOf (original)];
		}

		/// <summary>
		/// This stub destroys the object at once and accepts only a GameObject. Unity delays
		/// destruction until after the current Update loop and also accepts components.
		/// </summary>
		public static void Destroy (Object obj) {
			((GameObject)obj).Remove ();
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool active = true, kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }
		internal bool Active { get { return active && (transform.parent == null || transform.parent.gameObject.Active); } }

		public GameObject (string name) {
			this.name = name;
			all.Add (this);
			AddComponent<Transform> ();
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)Attach (new T ());
		}

		//a Transform (or RectTransform) takes the place of the one the object has
		Component Attach (Component c) {
			c.gameObject = this;
			if (c is Transform t) {
				components.Remove (transform);
				transform = t;
			}
			components.Add (c);
			Host.Send (c, "Awake");
			if (Active) {
				Host.Send (c, "OnEnable");
			}
			return c;
		}

		internal GameObject Copy (Transform parent) {
			GameObject copy = new GameObject (name) { tag = tag, active = active };
			foreach (Component c in components) {
				copy.Attach (c.Clone ());
			}
			copy.transform.SetParent (parent);
			foreach (Transform child in transform.children.ToList ()) {
				child.gameObject.Copy (copy.transform);
			}
			return copy;
		}

		internal void Remove () {
			all.Remove (this);
			active = false;
			foreach (Transform child in transform.children.ToList ()) {
				child.gameObject.Remove ();
			}
			transform.SetParent (null);
		}

		internal IEnumerable<Component> Tree () {
			return components.Concat (transform.children.SelectMany (child => child.gameObject.Tree ()));
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value) {
			bool was = Active;
			active = value;
			if (!was && Active) {
				foreach (Component c in components.ToList ()) {
					Host.Send (c, "OnEnable");
				}
			}
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return all.Where (g => g.tag == tag && g.Active).ToArray ();
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject FindWithTag (string tag) {
			return FindGameObjectWithTag (tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		/// <summary>
		/// In this stub, this method and the next include components on inactive objects. Unity's
		/// versions skip them unless includeInactive is true.
		/// </summary>
		public T GetComponentInChildren<T> () {
			return gameObject.Tree ().OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> () {
			return gameObject.Tree ().OfType<T> ().ToArray ();
		}

		internal virtual Component Clone () {
			return (Component)MemberwiseClone ();
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine (string methodName) {
			StartCoroutine ((IEnumerator)Host.Invoke (this, methodName));
		}

		public void StartCoroutine (IEnumerator routine) {
			Host.Start (this, routine);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		internal Transform parent;
		internal List<Transform> children = new List<Transform> ();

		public void SetParent (Transform p) {
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
		}

		public void Translate (Vector3 translation, Space relativeTo) {
			position += translation;
		}

		internal override Component Clone () {
			Transform copy = (Transform)base.Clone ();
			copy.parent = null;
			copy.children = new List<Transform> ();
			return copy;
		}
	}

	public class RectTransform : Transform { }

	public class Canvas : Component { }

	public class CapsuleCollider : Component { }

	//size stands for a box collider's
	public class Collider2D : Component {
		public Vector2 size;
		public Bounds bounds { get { return new Bounds (transform.position, size); } }
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
