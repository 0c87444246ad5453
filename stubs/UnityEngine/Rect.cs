// Stand-in for the Unity 4 engine: Rect.
namespace UnityEngine {

	public struct Rect {

		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector2 center {
			get { return new Vector2 (x + width / 2, y + height / 2); }
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}
}
