// Stand-in for the Unity engine, not the engine: the host's part, what Unity does around the
// scripts. It sends their messages, runs frames and coroutines, loads scenes by the builders that
// the program registers, and clicks as a player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static List<(MonoBehaviour owner, IEnumerator body, double wake)> routines = new List<(MonoBehaviour, IEnumerator, double)> ();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		internal static string pending;

		//the scene loaded last
		public static string Scene { get; private set; }

		//build makes the scene's objects when it loads
		public static void Register (string scene, Action build) {
			scenes [scene] = build;
		}

		//an empty world at time 0
		public static void Reset () {
			GameObject.all.Clear ();
			routines.Clear ();
			started.Clear ();
			pending = Scene = null;
			Time.clock = 0;
		}

		//Unity's messages are private or public methods, in the class or a base class
		internal static object Invoke (Component c, string message) {
			for (Type t = c.GetType (); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod (message, Members | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (m != null) {
					return m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, null, null);
				}
			}
			return null;
		}

		internal static void Send (Component c, string message) {
			if (c is MonoBehaviour) {
				Invoke (c, message);
			}
		}

		//runs the coroutine up to its first yield
		internal static void Start (MonoBehaviour owner, IEnumerator body) {
			Resume ((owner, body, 0));
		}

		static void Resume ((MonoBehaviour owner, IEnumerator body, double wake) routine) {
			routines.Remove (routine);
			if (routine.body.MoveNext ()) {
				WaitForSeconds wait = routine.body.Current as WaitForSeconds;
				routines.Add ((routine.owner, routine.body, wait != null ? Time.clock + wait.seconds - 1e-6 : 0));
			}
		}

		//one frame: Start before an object's first Update, then Update, coroutines, and a scene load
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.clock += deltaTime;
			List<MonoBehaviour> live = GameObject.all.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour b in live) {
				if (b.gameObject.Active && started.Add (b)) {
					Send (b, "Start");
				}
			}
			foreach (MonoBehaviour b in live) {
				if (b.gameObject.Active && started.Contains (b)) {
					Send (b, "Update");
				}
			}
			foreach (var routine in routines.ToList ()) {
				if (!routine.owner.gameObject.Active) {
					routines.Remove (routine);
				} else if (Time.clock >= routine.wake) {
					Resume (routine);
				}
			}
			if (pending != null) {
				Scene = pending;
				pending = null;
				foreach (GameObject g in GameObject.all.Where (g => !g.kept && g.transform.parent == null).ToList ()) {
					g.Remove ();
				}
				scenes [Scene] ();
			}
		}

		//frames until done, or false once seconds have passed
		public static bool RunUntil (Func<bool> done, float seconds, float deltaTime = 1 / 60f) {
			double end = Time.clock + seconds;
			while (!done ()) {
				if (Time.clock >= end) {
					return false;
				}
				Frame (deltaTime);
			}
			return true;
		}

		//a left click on the object
		public static void Click (GameObject target) {
			Input.mouseDown = true;
			foreach (Component c in target.components.ToList ()) {
				Send (c, "OnMouseDown");
			}
			Input.mouseDown = false;
		}

		//sets a field as a scene file would, [SerializeField] protected ones too
		public static void Set (object target, string field, object value) {
			target.GetType ().GetField (field, Members).SetValue (target, value);
		}
	}
}
