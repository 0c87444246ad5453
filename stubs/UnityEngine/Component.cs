// Stand-in for the Unity 4 engine: Component and the Unity 4 shortcuts to its siblings.
namespace UnityEngine {

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		/// <summary>
		/// Read-only here; in Unity setting it renames the object.
		/// </summary>
		public override string name {
			get { return gameObject.name; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		internal override bool gone {
			get { return destroyed || gameObject.gone; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public Animation animation {
			get { return GetComponent<Animation> (); }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer> (); }
		}

		public Rigidbody rigidbody {
			get { return GetComponent<Rigidbody> (); }
		}
	}
}
