// Stand-in for the ad SDK's GSSdk: it shows no ad, and keeps what it was last asked so that it
// can be read back.
using System.Collections.Generic;
using GoogleMobileAds.Api;

public class GSSdk {

	public static readonly GSSdk Instance = new GSSdk ();

	public BannerView banner = new BannerView ();
	public List<int> sequencesShown = new List<int> ();

	public void ShowBanner () {
		banner.Show ();
	}

	public void HideBanner () {
		banner.Hide ();
	}

	public void ShowSequence (int sequenceId) {
		sequencesShown.Add (sequenceId);
	}
}
