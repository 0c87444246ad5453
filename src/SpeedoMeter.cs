using UnityEngine;

/// <summary>
/// Shows speed as text and turns the needle through 12 to -190 degrees over 0 to 100.
/// </summary>
public class SpeedoMeter : MonoBehaviour {

	public static  float speed = 0 ;
	public GameObject SpeedText ;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		SpeedText.GetComponent<tk2dTextMesh>().text = (speed).ToString()+"Km/Hr";
		float decSpeed = speed/100.0f;
		// Lerp clamps, so speeds above 100 stay at -190; 50 gives -89.
		float angle= Mathf.Lerp(12.0f, -190.0f, decSpeed);
		transform.localRotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(0.0f,0.0f,angle)), Time.deltaTime);
	}
}
