/*
 * Internal interfaces for an ad SDK: banner show or hide by int position, string success or error
 * callbacks, and interstitial loading and showing keyed by a param string. Listener callbacks
 * return that param so several ads can be told apart.
 */
namespace SDK.Common {
	interface BannerAdClient {
		void showBanner(int position);
		void hideBanner();
	}

	interface ISDKListener {
		void onSuccess(string str);
		void onError(string str);
	}

	interface IAdListener {
		void onLoaded(string param);
		void onError(string param, string error);
		void onDismissed(string param);
	}

	interface IntertitialAdClient {
		void setAdListener();
		void loadAds(string param);
		void loadAndShowAds(string param);
		void showAds(string param);
		void showTest(string str);
		void addDeviceTest(string str);
	}
}
