/*
 * Loads the MainMenu scene as soon as this object starts.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class SplashBehaviour : MonoBehaviour
{

	void Start ()
	{
		Application.LoadLevel ("MainMenu");
	}

}
