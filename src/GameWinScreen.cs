using UnityEngine;

public class GameWinScreen : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame; a tap also registers as button 0.
		if (Input.GetMouseButton(0))
		{
			Application.LoadLevel("MainMenu");
		}
	}
}
