/*
 * Asks the ad SDK to show sequence SequenceId every time this object is enabled.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class ShowAd : MonoBehaviour {
	
	public int SequenceId;

	void OnEnable()
	{
		GSSdk.Instance.ShowSequence(SequenceId);
	}
	
}
