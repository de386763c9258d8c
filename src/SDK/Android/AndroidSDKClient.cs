using System;
using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
	/// <summary>
	/// Android client.
	/// </summary>
	internal class AndroidSDKClient : SDKClient
	{
		/// <summary>
		/// The activity.
		/// </summary>
		private AndroidJavaObject activity;
		private AndroidJavaClass sdk;
		private AndroidJavaClass ads;
		private ISDKListener listener;
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="SDK.Android.AndroidSDKClient"/> class.
		/// </summary>
		public AndroidSDKClient(ISDKListener listener)
		{
			// The listener reaches Java only when startSDK wraps it in an SDKListener.
			this.listener = listener;
			AndroidJavaClass unityClass = new AndroidJavaClass (Utils.UnityActivityClassName);
			// UnityPlayer.currentActivity is the running Android activity that the native calls
			// need.
			activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
			sdk = new AndroidJavaClass (Utils.SDKClassName);
			ads = new AndroidJavaClass (Utils.AdsClassName);
		}
		/// <summary>
		/// Starts the SD.
		/// </summary>
		public void startSDK(){
			// The method name and the integer argument are passed as they stand and must match the
			// Java side. The result comes back through SDKListener.
			sdk.CallStatic ("a", activity,3,new SDKListener(this.listener));
		}
		/// <summary>
		/// Exits the app.
		/// </summary>
		public void exitApp(){
			// Exiting is delegated to the ads class's onBackPress with the activity.
			ads.CallStatic ("onBackPress", activity);
		}
		/// <summary>
		/// Shows the test.
		/// </summary>
		/// <param name="str">String.</param>
		public void showTest(string str){
			ads.CallStatic ("showTest", activity, str);
		}
	}
}
