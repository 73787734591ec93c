// Plain stand-in for the Unity engine, not Unity's code: the value types, time, log and
// attributes that the game's scripts use.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return Mathf.Sqrt (sqrMagnitude); } }

		/// <summary>
		/// Any index other than 0 or 1 gives z here, unlike Unity, which throws for indices outside
		/// 0 to 2.
		/// </summary>
		public float this [int index] {
			get { return index == 0 ? x : index == 1 ? y : z; }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public float magnitude { get { return Mathf.Sqrt (x * x + y * y); } }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }

		public override string ToString () {
			return "(" + x.ToString ("F2") + ", " + y.ToString ("F2") + ")";
		}
	}

	/// <summary>
	/// Holds Euler angles only; nothing in the stand-in turns by it.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Bounds {
		public Vector3 center, extents;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			extents = size / 2;
		}

		internal bool contiene (Vector3 punto) {
			for (int i = 0; i < 3; i++) {
				if (Mathf.Abs (punto [i] - center [i]) >= extents [i]) {
					return false;
				}
			}
			return true;
		}

		internal bool solapa (Bounds otro) {
			for (int i = 0; i < 3; i++) {
				if (Mathf.Abs (otro.center [i] - center [i]) >= extents [i] + otro.extents [i]) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Distance along the unit direction at which the ray enters the box, or infinity.
		/// </summary>
		internal float entrada (Vector3 origen, Vector3 direccion) {
			float cerca = 0, lejos = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				if (direccion [i] == 0) {
					if (Mathf.Abs (origen [i] - center [i]) >= extents [i]) {
						return float.PositiveInfinity;
					}
					continue;
				}
				float t1 = (center [i] - extents [i] - origen [i]) / direccion [i];
				float t2 = (center [i] + extents [i] - origen [i]) / direccion [i];
				cerca = Math.Max (cerca, Math.Min (t1, t2));
				lejos = Math.Min (lejos, Math.Max (t1, t2));
			}
			return cerca <= lejos ? cerca : float.PositiveInfinity;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int (LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask (int value) { return new LayerMask { value = value }; }
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;
		public const float Rad2Deg = 180 / MathF.PI;
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Min (float a, float b) { return Math.Min (a, b); }
		public static float Sqrt (float f) { return MathF.Sqrt (f); }
		public static float Atan2 (float y, float x) { return MathF.Atan2 (y, x); }

		public static float MoveTowards (float current, float target, float maxDelta) {
			return Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;
		}

		public static float Repeat (float t, float length) {
			return t - MathF.Floor (t / length) * length;
		}
	}

	/// <summary>
	/// Every frame lasts 0.02 s, 50 a second.
	/// </summary>
	public static class Time {
		/// <summary>
		/// A fixed value in this stub, unlike Unity, where deltaTime is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Debug {
		public static void Log (object message) {
			// Writes to standard output, where Unity sends messages to its console and log file.
			Console.WriteLine (message);
		}
	}

	public class WaitForSeconds {
		internal float segundos;

		public WaitForSeconds (float seconds) {
			segundos = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}
}
