using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
	/// <summary>
	/// Android banner ad client.
	/// </summary>
	internal class AndroidBannerAdClient : BannerAdClient
	{
		private AndroidJavaObject activity;
		private AndroidJavaClass ads;
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="SDK.Android.AndroidBannerAdClient"/> class.
		/// </summary>
		public AndroidBannerAdClient()
		{
			AndroidJavaClass unityClass = new AndroidJavaClass (Utils.UnityActivityClassName);
			// UnityPlayer.currentActivity is the running Android activity that native calls need
			// as their context.
			activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
			// The class is looked up by name at runtime. A wrong name fails on construction, not
			// at build time.
			ads = new AndroidJavaClass (Utils.AdsClassName);
		}
		/// <summary>
		/// Shows the banner.
		/// </summary>
		/// <param name="position">Position.</param>
		void BannerAdClient.showBanner(int position){
			// Argument order (activity, position) must match the Java static method's signature.
			ads.CallStatic ("showBanner", activity, position);
		}
		/// <summary>
		/// Hides the banner.
		/// </summary>
		void BannerAdClient.hideBanner(){
			// Only the activity is passed. The Java side decides which banner to hide.
			ads.CallStatic ("hideBanner", activity);
		}
	}
}
