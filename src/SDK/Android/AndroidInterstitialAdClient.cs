using System;
using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
	/// <summary>
	/// Android ad client.
	/// </summary>
	internal class AndroidInterstitialAdClient : IntertitialAdClient
	{
		/// <summary>
		/// The activity.
		/// </summary>
		private AndroidJavaObject activity;
		private AndroidJavaClass ads;
		private AndroidJavaClass adSetting;
		private IAdListener listener;
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="SDK.Android.AndroidInterstitialAdClient"/> class.
		/// </summary>
		public AndroidInterstitialAdClient(IAdListener listener)
		{
			this.listener = listener;
			AndroidJavaClass unityClass = new AndroidJavaClass (Utils.UnityActivityClassName);
			activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
			ads = new AndroidJavaClass (Utils.AdsClassName);
			// The AdSettings class from the Facebook ads library is only used by addDeviceTest.
			adSetting = new AndroidJavaClass (Utils.AdSettingClassName);
		}
		/// <summary>
		/// Sets the ad listener.
		/// </summary>
		public void setAdListener(){
			// A new proxy is made on each call, wrapping the listener given to the constructor.
			ads.CallStatic ("setAdListener", new AdListener (this.listener));
		}
		/// <summary>
		/// Loads the ads.
		/// </summary>
		/// <param name="param">Parameter.</param>
		public void loadAds(string param){
			// The ad methods take (param, activity), while showTest takes (activity, param). Each
			// order must match its Java method.
			ads.CallStatic ("loadAds", param, activity);
		}
		public void loadAndShowAds(string param){
			// Loads and shows in one call. The result comes back through the listener's callbacks.
			ads.CallStatic ("loadAndShowAds", param, activity);
		}
		/// <summary>
		/// Shows the ads.
		/// </summary>
		/// <param name="param">Parameter.</param>
		public void showAds(string param){
			ads.CallStatic ("showAds", param, activity);
		}
		/// <summary>
		/// Shows the test.
		/// </summary>
		/// <param name="str">String.</param>
		public void showTest(string str){
			ads.CallStatic ("showTest", activity, str);
		}
		/// <summary>
		/// Adds the device test.
		/// </summary>
		/// <param name="str">String.</param>
		public void addDeviceTest(string str){
			// Calls the static addTestDevice on AdSettings with the device string as it stands.
			adSetting.CallStatic ("addTestDevice", str);
		}
	}
}
