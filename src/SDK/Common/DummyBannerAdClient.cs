using UnityEngine;

namespace SDK.Common
{
	/// <summary>
	/// DummyBannerAdClient used when SDKClientFactory could not determine the platform
	/// </summary>
	internal class DummyBannerAdClient : BannerAdClient
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SDK.Common.DummyBannerAdClient"/> class.
		/// </summary>
		public DummyBannerAdClient()
		{
			// Has no listener. The banner calls below only write to the log.
			Debug.Log ("Created DummyBannerAdClient");
		}
		/// <summary>
		/// Shows the banner.
		/// </summary>
		/// <param name="position">Position.</param>
		public void showBanner(int position){
			// The position is only logged, so any int is accepted.
			Debug.Log ("Show Banner Ads with activity, position = " + position);
		}
		/// <summary>
		/// Hides the banner.
		/// </summary>
		public void hideBanner(){
			// Hiding only logs. No state is kept between show and hide.
			Debug.Log ("Dummy Hide Banner");
		}
	}
}
