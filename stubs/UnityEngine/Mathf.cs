// Stand-in for the Unity 4 engine: Mathf, float maths as the engine has it.
using System;

namespace UnityEngine {

	public static class Mathf {

		public const float PI = (float)Math.PI;
		public const float Rad2Deg = 180f / PI;
		/// <summary>
		/// Deg2Rad and the Sqrt, Sin, Cos, Asin and Acos helpers are internal in this stub, so game
		/// scripts cannot call them, unlike Unity, where they are public.
		/// </summary>
		internal const float Deg2Rad = PI / 180f;

		public static float Abs (float f) {
			return Math.Abs (f);
		}

		public static float Round (float f) {
			return (float)Math.Round (f);
		}

		public static int FloorToInt (float f) {
			return (int)Math.Floor (f);
		}

		public static float Clamp (float value, float min, float max) {
			return value < min ? min : (value > max ? max : value);
		}

		// t is clamped to 0..1.
		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Clamp (t, 0, 1);
		}

		// Lerps the short way round the circle.
		public static float LerpAngle (float a, float b, float t) {
			float delta = (b - a) % 360;
			if (delta < 0) {
				delta += 360;
			}
			if (delta > 180) {
				delta -= 360;
			}
			return a + delta * Clamp (t, 0, 1);
		}

		public static float MoveTowards (float current, float target, float maxDelta) {
			if (Math.Abs (target - current) <= maxDelta) {
				return target;
			}
			return current + Math.Sign (target - current) * maxDelta;
		}

		public static bool Approximately (float a, float b) {
			return Math.Abs (b - a) < Math.Max (1e-6f * Math.Max (Math.Abs (a), Math.Abs (b)), float.Epsilon * 8);
		}

		public static float Atan2 (float y, float x) {
			return (float)Math.Atan2 (y, x);
		}

		internal static float Sqrt (float f) {
			return (float)Math.Sqrt (f);
		}

		internal static float Sin (float f) {
			return (float)Math.Sin (f);
		}

		internal static float Cos (float f) {
			return (float)Math.Cos (f);
		}

		internal static float Asin (float f) {
			return (float)Math.Asin (f);
		}

		internal static float Acos (float f) {
			return (float)Math.Acos (f);
		}
	}
}
