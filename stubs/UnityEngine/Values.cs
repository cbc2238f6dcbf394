// Stand-in for the Unity engine, not the engine: its values, its clock, chance, log and mouse,
// with only the members that the game's scripts call.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal float magnitude { get { return MathF.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		//as in Unity, equal when closer than 0.00001
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public override bool Equals (object other) { return other is Vector3 v && this == v; }
		public override int GetHashCode () { return HashCode.Combine (x, y, z); }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			return distance <= maxDistanceDelta ? target : current + toTarget * (maxDistanceDelta / distance);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static float Distance (Vector2 a, Vector2 b) {
			return ((Vector3)a - b).magnitude;
		}
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public bool Contains (Vector3 point) {
			return Math.Abs (point.x - center.x) <= size.x / 2 && Math.Abs (point.y - center.y) <= size.y / 2 && Math.Abs (point.z - center.z) <= size.z / 2;
		}
	}

	public static class Mathf {
		public static float Sin (float f) { return MathF.Sin (f); }
	}

	//set by the host each frame
	public static class Time {
		internal static double clock;
		public static float time { get { return (float)clock; } }
		public static float deltaTime { get; internal set; }
	}

	public static class Random {
		static System.Random source = new System.Random ();

		//max excluded
		public static int Range (int min, int max) { return source.Next (min, max); }
		/// <summary>
		/// This never returns max, since NextDouble is below 1; Unity's float Range can return max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)source.NextDouble () * (max - min); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	//the host holds the left button down while it clicks an object
	public static class Input {
		internal static bool mouseDown;

		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
	}
}
