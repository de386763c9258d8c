/*
 * Runs a start screen: Start sets up a banner and an interstitial ad tagged "play_game" and
 * restores the saved sound state. Entering the game shows the interstitial if it has loaded, and
 * its dismiss or error event then hides the banner and loads Map1. If the ad has not loaded, the
 * scene loads at once.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using SDK.Api;

public class StartGame : MonoBehaviour
{
		public UnityEngine.UI.Image imgSound;
		public Sprite SoundOn;
		public Sprite SoundOff;
		BannerAdControl bannerAdControl;
		InterstitialAdControl interAdControl;
		/// <summary>
		/// Set only by HandleAdLoaded; VaoGame checks it to choose between showing the ad and
		/// loading Map1 directly.
		/// </summary>
		bool isLoadedPlayGame= false;
		bool isLoadedGameOver= false;
		public string package; 
		void Start ()
		{
		
				if (Advertisement.isSupported) {
						Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
				}
				bannerAdControl = new BannerAdControl ();
				bannerAdControl.showBanner (2);
				interAdControl = new InterstitialAdControl ();
				interAdControl.setAdListener ();
				interAdControl.AdLoaded += HandleAdLoaded;
				interAdControl.AdError += HandleAdError;
				interAdControl.AdDismissed += HandleAdDismissed;
				interAdControl.loadAds ("play_game");
				// Sound turned off in an earlier session stays off.
				if (PlayerPrefs.GetInt ("sound") != 0) {
						GetComponent<AudioSource>().Pause();
						imgSound.sprite=SoundOff;
				}
		}

		public void  HandleAdLoaded (object sender, AdListenerEventAgr args)
		{
				if (args.param == "play_game") {
						isLoadedPlayGame = true;
				} 
		}

		public void  HandleAdError (object sender, AdListenerEventAgr args)
		{
				// Errors raised before a successful load are ignored here, so no scene change
				// happens on them.
				if (args.param == "play_game" && isLoadedPlayGame) {
						bannerAdControl.hideBanner ();
						Application.LoadLevel ("Map1");
				} 
		}

		public void  HandleAdDismissed (object sender, AdListenerEventAgr args)
		{
				if (args.param == "play_game") {
						bannerAdControl.hideBanner ();
						Application.LoadLevel ("Map1");
				} 
		}

		void Update ()
		{
				if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.Quit ();
				}
		}
	/// <summary>
	/// Swichs the sound.
	/// </summary>
	public void SwichSound ()
		{
				// A stored 0, which is also what an unset key returns, means sound on; any other
				// value means off.
				if (PlayerPrefs.GetInt ("sound") == 0) {
						GetComponent<AudioSource>().Pause();
						imgSound.sprite=SoundOff;
						PlayerPrefs.SetInt ("sound", 123);
				} else {
                		GetComponent<AudioSource>().Play();           
						imgSound.sprite=SoundOn;
						PlayerPrefs.SetInt ("sound", 0);
				}
		}
		public void VaoGame ()
		{
				if (isLoadedPlayGame) {
						interAdControl.showAds ("play_game");
				} else {
						bannerAdControl.hideBanner ();
						Application.LoadLevel ("Map1");
				}	
		}

		public void Rate ()
		{
				// The package field must be set in the inspector.
				Application.OpenURL ("https://play.google.com/store/apps/details?id=" + package);
		}
      
	
}
