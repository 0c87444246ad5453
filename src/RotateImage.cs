/*
 * Spins the object two degrees per frame about its local z axis, with clockwise picking the sign.
 */
using UnityEngine;

public class RotateImage : MonoBehaviour {

	public bool clockwise;
	
	void Start () {
	
	}
	
	void Update () {

		if (clockwise) {
						transform.Rotate (0f, 0, 2f, Space.Self);
				} else {
						transform.Rotate (0f, 0, -2f, Space.Self);
				}
	
	}
}
