using UnityEngine;

/// <summary>
/// While enabled, turns this object's mesh off and on every half second; disabling it leaves
/// the mesh shown.
/// </summary>
public class Blink : MonoBehaviour {

	const float interval = 0.5f;
	float timer;

	void Update () {
		timer += Time.deltaTime;
		if (timer >= interval) {
			timer = 0;
			GetComponent<MeshRenderer>().enabled = !GetComponent<MeshRenderer>().enabled;
		}
	}

	void OnDisable () {
		timer = 0;
		GetComponent<MeshRenderer>().enabled = true;
	}
}
