// Stand-in for the Unity 4 engine: Matrix4x4, as far as the GUI matrix needs it.
namespace UnityEngine {

	public struct Matrix4x4 {

		float[] cells;

		internal float this[int row, int column] {
			get { return cells == null ? (row == column ? 1 : 0) : cells[row * 4 + column]; }
		}

		internal static Matrix4x4 FromRows (float[] rows) {
			return new Matrix4x4 { cells = rows };
		}

		public static Matrix4x4 operator * (Matrix4x4 a, Matrix4x4 b) {
			float[] product = new float[16];
			for (int row = 0; row < 4; row++) {
				for (int column = 0; column < 4; column++) {
					float sum = 0;
					for (int k = 0; k < 4; k++) {
						sum += a[row, k] * b[k, column];
					}
					product[row * 4 + column] = sum;
				}
			}
			return FromRows (product);
		}
	}
}
