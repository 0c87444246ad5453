// Stand-in for the Unity 4 engine: GameObject, its components, activation, search by name and
// tag, and SendMessage.
using System.Collections.Generic;

namespace UnityEngine {

	public class GameObject : Object {

		internal List<Component> components = new List<Component> ();
		bool active = true;
		Transform ownTransform;

		/// <summary>
		/// Takes any string; Unity throws on an undefined tag.
		/// </summary>
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			ownTransform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public Transform transform {
			get { return ownTransform; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
		}

		internal bool activeInHierarchy {
			get { return active && !gone && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); }
		}

		public Animation animation {
			get { return GetComponent<Animation> (); }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer> (); }
		}

		public void SetActive (bool value) {
			if (active != value) {
				active = value;
				Host.Refresh (this);
			}
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return default (T);
		}

		public T[] GetComponentsInChildren<T> () {
			List<T> found = new List<T> ();
			foreach (GameObject g in Host.Tree (this)) {
				if (g == this || g.activeInHierarchy) {
					foreach (Component c in g.components) {
						if (c is T t) {
							found.Add (t);
						}
					}
				}
			}
			return found.ToArray ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour behaviour) {
				Host.Sync (behaviour);
			}
			return c;
		}

		public void SendMessage (string methodName) {
			SendMessage (methodName, null);
		}

		public void SendMessage (string methodName, object value) {
			if (!activeInHierarchy) {
				return;
			}
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour behaviour && !behaviour.gone) {
					Host.Call (behaviour, methodName, value);
				}
			}
		}

		public static GameObject Find (string name) {
			foreach (GameObject g in Host.objects) {
				if (g.name == name && g.activeInHierarchy) {
					return g;
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			GameObject[] found = FindGameObjectsWithTag (tag);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// An undefined tag gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Host.objects.FindAll (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}
	}
}
