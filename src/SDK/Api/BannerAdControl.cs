/*
 * Wraps the banner client from SDKClientFactory and forwards show and hide calls, passing position
 * through unchanged.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Api
{
	public class BannerAdControl {
		/// <summary>
		/// The client.
		/// </summary>
		private BannerAdClient client = null;
		public BannerAdControl ()   {
			this.client = SDKClientFactory.GetIAdBannerClient ();
		}
		public void showBanner(int position){
			this.client.showBanner (position);
		}
		public void hideBanner(){
			this.client.hideBanner ();
		}
	}
}
