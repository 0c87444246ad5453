// Stand-in for the Unity 4 engine: Quaternion, with real maths. Euler angles turn about Z, then
// X, then Y, as in the engine.
using System;

namespace UnityEngine {

	public struct Quaternion {

		public float x;
		public float y;
		public float z;
		public float w;

		/// <summary>
		/// This constructor, identity and eulerAngles are internal in this stub, and eulerAngles
		/// cannot be set, unlike Unity, where all three are public and eulerAngles has a setter.
		/// </summary>
		internal Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		internal static Quaternion identity {
			get { return new Quaternion (0, 0, 0, 1); }
		}

		internal Quaternion Normalized () {
			float m = Mathf.Sqrt (x * x + y * y + z * z + w * w);
			return m < 1e-9f ? identity : new Quaternion (x / m, y / m, z / m, w / m);
		}

		internal static Quaternion Inverse (Quaternion q) {
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		static Quaternion Axis (float degrees, float ax, float ay, float az) {
			float half = degrees * Mathf.Deg2Rad * 0.5f;
			float s = Mathf.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, Mathf.Cos (half));
		}

		public static Quaternion Euler (float x, float y, float z) {
			return Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1);
		}

		public static Quaternion Euler (Vector3 euler) {
			return Euler (euler.x, euler.y, euler.z);
		}

		internal Vector3 eulerAngles {
			get {
				Quaternion q = Normalized ();
				float m12 = 2 * (q.y * q.z - q.w * q.x);
				float m02 = 2 * (q.x * q.z + q.w * q.y);
				float m22 = 1 - 2 * (q.x * q.x + q.y * q.y);
				float m10 = 2 * (q.x * q.y + q.w * q.z);
				float m11 = 1 - 2 * (q.x * q.x + q.z * q.z);
				float ex = Mathf.Asin (Mathf.Clamp (-m12, -1, 1)) * Mathf.Rad2Deg;
				float ey = Mathf.Atan2 (m02, m22) * Mathf.Rad2Deg;
				float ez = Mathf.Atan2 (m10, m11) * Mathf.Rad2Deg;
				return new Vector3 (Wrap (ex), Wrap (ey), Wrap (ez));
			}
		}

		static float Wrap (float degrees) {
			degrees %= 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}

		// t is clamped to 0..1 and the shorter way round is taken.
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp (t, 0, 1);
			a = a.Normalized ();
			b = b.Normalized ();
			float cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (cos < 0) {
				cos = -cos;
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
			}
			float wa = 1 - t;
			float wb = t;
			if (cos < 0.9995f) {
				float angle = (float)Math.Acos (cos);
				float sin = Mathf.Sin (angle);
				wa = Mathf.Sin ((1 - t) * angle) / sin;
				wb = Mathf.Sin (t * angle) / sin;
			}
			return new Quaternion (wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w).Normalized ();
		}

		// The rotation whose forward (Z) axis points along forward, with Y kept near world up.
		public static Quaternion LookRotation (Vector3 forward) {
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross (new Vector3 (0, 1, 0), f);
			if (Vector3.Dot (r, r) < 1e-10f) {
				r = new Vector3 (1, 0, 0);
			}
			r = r.normalized;
			Vector3 u = Vector3.Cross (f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = Mathf.Sqrt (trace + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = Mathf.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = Mathf.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = Mathf.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / t, (f.y + u.z) / t, 0.25f * t, (r.y - u.x) / t);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}
	}
}
