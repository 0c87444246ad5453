// Stand-in for the ad SDK's GoogleMobileAds.Api: a banner that is only marked shown or hidden.
namespace GoogleMobileAds.Api {

	public class BannerView {

		public bool shown;

		public void Show () {
			shown = true;
		}

		public void Hide () {
			shown = false;
		}
	}
}
