using UnityEngine;

/// <summary>
/// Logs the name of every trigger entered, for checking trigger setups.
/// </summary>
public class TestCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		Debug.Log(col.transform.name);
	}
}
