using UnityEngine;
using GoogleMobileAds.Api;

public class ShowBanner : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Requests the banner once, when this object starts in the scene.
		GSSdk.Instance.ShowBanner();
	}

}
