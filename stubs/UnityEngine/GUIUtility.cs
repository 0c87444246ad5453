// Stand-in for the Unity 4 engine: GUIUtility, turning the GUI matrix about a point.
namespace UnityEngine {

	public static class GUIUtility {

		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) {
			float c = Mathf.Cos (angle * Mathf.Deg2Rad);
			float s = Mathf.Sin (angle * Mathf.Deg2Rad);
			float px = pivotPoint.x;
			float py = pivotPoint.y;
			Matrix4x4 turn = Matrix4x4.FromRows (new float[] {
				c, -s, 0, px - c * px + s * py,
				s, c, 0, py - s * px - c * py,
				0, 0, 1, 0,
				0, 0, 0, 1 });
			GUI.matrix = turn * GUI.matrix;
		}
	}
}
