// Stand-in for the Unity 4 engine: WheelCollider. The rpm and the ground contact are the
// physics' answers, which the host sets.
namespace UnityEngine {

	public class WheelCollider : Collider {

		public float radius = 0.5f;
		public float rpm;
		public bool isGrounded = true;
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;

		public bool GetGroundHit (out WheelHit hit) {
			hit = new WheelHit ();
			return isGrounded;
		}
	}
}
