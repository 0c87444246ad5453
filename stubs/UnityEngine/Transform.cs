// Stand-in for the Unity 4 engine: Transform, a position, rotation and scale in a hierarchy.
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {

		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		Vector3 ownPosition;
		Quaternion ownRotation = Quaternion.identity;

		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 localPosition {
			get { return ownPosition; }
			set { ownPosition = value; }
		}

		public Quaternion localRotation {
			get { return ownRotation; }
			set { ownRotation = value.Normalized (); }
		}

		internal Vector3 lossyScale {
			get { return parentTransform ? Vector3.Scale (parentTransform.lossyScale, localScale) : localScale; }
		}

		public Vector3 position {
			get { return parentTransform ? parentTransform.position + parentTransform.rotation * Vector3.Scale (parentTransform.lossyScale, ownPosition) : ownPosition; }
			set {
				if (parentTransform) {
					Vector3 s = parentTransform.lossyScale;
					Vector3 p = Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position);
					ownPosition = new Vector3 (p.x / s.x, p.y / s.y, p.z / s.z);
				} else {
					ownPosition = value;
				}
			}
		}

		public Quaternion rotation {
			get { return parentTransform ? parentTransform.rotation * ownRotation : ownRotation; }
			set { localRotation = parentTransform ? Quaternion.Inverse (parentTransform.rotation) * value : value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get { return parentTransform; }
			set {
				// Only world position and rotation are kept; localScale is left as it is, unlike
				// Unity, which also adjusts it to keep the world scale under a scaled parent.
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value) {
					value.children.Add (this);
				}
				position = p;
				rotation = r;
			}
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		/// <summary>
		/// Only direct children are matched, by exact name, unlike Unity, whose FindChild also
		/// follows a slash-separated path down the hierarchy.
		/// </summary>
		public Transform FindChild (string name) {
			return children.Find (c => c.name == name);
		}

		public void Translate (Vector3 translation) {
			position = position + rotation * translation;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			Rotate (xAngle, yAngle, zAngle, Space.Self);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle, Space relativeTo) {
			Quaternion turn = Quaternion.Euler (xAngle, yAngle, zAngle);
			if (relativeTo == Space.Self) {
				localRotation = localRotation * turn;
			} else {
				rotation = turn * rotation;
			}
		}

		public void LookAt (Transform target) {
			Vector3 forward = target.position - position;
			if (Vector3.Dot (forward, forward) > 1e-12f) {
				rotation = Quaternion.LookRotation (forward);
			}
		}

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}
	}
}
