using UnityEngine;
using SDK.Common;
using SDK.Android;

namespace SDK
{
	/// <summary>
	/// SDKclient factory.
	/// </summary>
	internal class SDKClientFactory
	{
		public SDKClientFactory ()
		{

		}
		/// <summary>
		/// Gets the ISD kclient.
		/// </summary>
		/// <returns>The ISD kclient.</returns>
		/// <param name="listener">Listener.</param>
		internal static SDKClient GetISDKClient(ISDKListener listener) {
			// Always returns the Android client. There is no platform check, so other platforms
			// construct Android Java objects too.
			return new AndroidSDKClient (listener);
		}
		/// <summary>
		/// Gets the I ad client.
		/// </summary>
		/// <returns>The I ad client.</returns>
		/// <param name="listener">Listener.</param>
		internal static IntertitialAdClient GetIAdClient(IAdListener listener){
			// Always the Android client. The listener gets the Java callbacks once setAdListener
			// is called.
			return new AndroidInterstitialAdClient (listener);
		}
		/// <summary>
		/// Gets the I ad banner client.
		/// </summary>
		/// <returns>The I ad banner client.</returns>
		internal static BannerAdClient GetIAdBannerClient(){
			// Always the Android banner client.
			return new AndroidBannerAdClient ();
		}
	}
}
