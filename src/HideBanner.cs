using UnityEngine;

/// <summary>
/// Hides the banner once when this object starts.
/// </summary>
public class HideBanner : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GSSdk.Instance.HideBanner();
	}
}
