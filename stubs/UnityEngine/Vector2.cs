// Stand-in for the Unity 4 engine: Vector2, with real maths.
namespace UnityEngine {

	public struct Vector2 {

		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero {
			get { return new Vector2 (0, 0); }
		}

		public static Vector2 up {
			get { return new Vector2 (0, 1); }
		}

		/// <summary>
		/// magnitude is internal in this stub, so game scripts cannot read it, unlike Unity, where
		/// it is public.
		/// </summary>
		internal float magnitude {
			get { return Mathf.Sqrt (x * x + y * y); }
		}

		public void Normalize () {
			float m = magnitude;
			if (m > 1e-5f) {
				x /= m;
				y /= m;
			} else {
				x = 0;
				y = 0;
			}
		}

		// The unsigned angle in degrees between two directions.
		public static float Angle (Vector2 from, Vector2 to) {
			float m = from.magnitude * to.magnitude;
			if (m < 1e-15f) {
				return 0;
			}
			return Mathf.Acos (Mathf.Clamp ((from.x * to.x + from.y * to.y) / m, -1, 1)) * Mathf.Rad2Deg;
		}

		public static float Distance (Vector2 a, Vector2 b) {
			return (a - b).magnitude;
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) {
			return new Vector2 (a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator - (Vector2 a, Vector2 b) {
			return new Vector2 (a.x - b.x, a.y - b.y);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public override string ToString () {
			return string.Format ("({0:F1}, {1:F1})", x, y);
		}
	}
}
