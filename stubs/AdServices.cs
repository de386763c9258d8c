// Stand-ins of the Java classes that src/SDK/Android reaches by name through the Android bridge: the
// Unity player's activity, the ad SDK (a.a.B, a.a.AdConfig) and Facebook's AdSettings. No ad is
// fetched or drawn: a placement loads in half a second, a shown ad is closed by the user at once, and
// every answer reaches the listener on a later frame. B.Fail makes the whole ad SDK fail.
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
	public static class UnityPlayer
	{
		public static AndroidJavaObject currentActivity = new AndroidJavaObject();
	}
}

namespace com.facebook.ads
{
	public static class AdSettings
	{
		public static readonly List<string> testDevices = new List<string>();
		public static void addTestDevice(string id)
		{
			testDevices.Add(id);
			Debug.Log("Test device added: " + id);
		}
	}
}

namespace a.a
{
	public static class B
	{
		public static bool Fail;

		// Starts the SDK and answers its listener with onSuccess, or onError when it fails.
		public static void a(AndroidJavaObject activity, int mode, AndroidJavaProxy listener)
		{
			Debug.Log("Ad SDK started");
			Host.Later(() => listener.Invoke(Fail ? "onError" : "onSuccess", new object[] { Fail ? "start failed" : "ok" }));
		}
	}

	public static class AdConfig
	{
		static AndroidJavaProxy listener;
		static readonly HashSet<string> loaded = new HashSet<string>();
		public static bool bannerShown;
		public static int bannerPosition;

		const float loadTime = 0.5f;

		static void Answer(float delay, string method, params object[] args) => Host.Later(() => listener?.Invoke(method, args), delay);

		public static void setAdListener(AndroidJavaProxy adListener) => listener = adListener;
		public static void loadAds(string param, AndroidJavaObject activity)
		{
			Debug.Log("Ad requested: " + param);
			if (B.Fail) {
				Answer(loadTime, "onError", param, "no fill");
			} else {
				loaded.Add(param);
				Answer(loadTime, "onLoaded", param);
			}
		}
		public static void showAds(string param, AndroidJavaObject activity)
		{
			if (!loaded.Remove(param)) {
				Answer(0, "onError", param, "ad not loaded");
				return;
			}
			Debug.Log("Ad shown and closed by the user: " + param);
			Answer(0, "onDismissed", param);
		}
		public static void loadAndShowAds(string param, AndroidJavaObject activity)
		{
			loadAds(param, activity);
			if (!B.Fail) Host.Later(() => showAds(param, activity), loadTime);
		}
		public static void showTest(AndroidJavaObject activity, string text) => Debug.Log("Toast: " + text);
		public static void showBanner(AndroidJavaObject activity, int position)
		{
			bannerShown = true;
			bannerPosition = position;
			Debug.Log("Banner shown at " + position);
		}
		public static void hideBanner(AndroidJavaObject activity)
		{
			bannerShown = false;
			Debug.Log("Banner hidden");
		}
		public static void onBackPress(AndroidJavaObject activity) => Application.Quit();
	}
}
