/*
 * Keeps the camera behind and above the target in LateUpdate, after the target has moved. Heading
 * and height each ease toward the target's at their own damping rate.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance;
	public float height;
	public float heightDamping;
	public float rotationDamping;
	
	void LateUpdate()
	{
		if(!target)
			return;
		
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		transform.position = target.position;
		// Starts at the target and backs off by distance along the damped heading. At heading 0
		// with distance 10, the camera sits 10 units behind on negative Z. The height is then
		// replaced separately.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		transform.position = new Vector3(transform.position.x,currentHeight, transform.position.z);
		
		transform.LookAt(target);
	}
}
