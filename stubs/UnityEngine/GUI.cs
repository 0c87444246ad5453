// Stand-in for the Unity 4 engine: GUI. It draws nothing; its matrix is kept.
namespace UnityEngine {

	public static class GUI {

		public static Matrix4x4 matrix;

		public static void DrawTexture (Rect position, Texture image) {
		}

		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) {
		}
	}
}
