// Stand-in for the Unity 4 engine: UnityEngine.Object, with Destroy and the null test of a
// destroyed object.
namespace UnityEngine {

	public class Object {

		internal bool destroyed;
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		internal virtual bool gone {
			get { return destroyed; }
		}

		// The object goes at the end of the frame, as in the engine.
		public static void Destroy (Object obj) {
			if (obj) {
				Host.destroyQueue.Add (obj);
			}
		}

		public static implicit operator bool (Object obj) {
			return !ReferenceEquals (obj, null) && !obj.gone;
		}

		public static bool operator == (Object a, Object b) {
			bool aNull = !a;
			bool bNull = !b;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}
	}
}
