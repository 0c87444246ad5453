using UnityEngine;

public class DeleteAllPrefs : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Clears every saved PlayerPrefs value whenever the scene holding this component starts.
		PlayerPrefs.DeleteAll();
	
	}
}
