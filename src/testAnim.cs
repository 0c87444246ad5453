using UnityEngine;

/// <summary>
/// Plays the "Climbing" clip once at start.
/// </summary>
public class testAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
		animation.Play("Climbing");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
