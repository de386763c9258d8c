/*
 * Menu screen that starts the SDK once per app run and sets up an interstitial ad control whose
 * events decide when to enter the game scene. After the SDK succeeds it loads and shows start_app
 * and preloads play_game. The play button shows play_game if it has loaded and otherwise loads
 * game directly; dismissing that ad also loads game.
 */
using UnityEngine;
using SDK.Api;
using System;

public class DemoScript : MonoBehaviour {
	/// <summary>
	/// Static, so the count survives scene reloads and the SDK is started only on the first Start.
	/// </summary>
	private static int countPlay = 0;
	private static SDKControl sdkControl = null;
	private InterstitialAdControl interAdControl = null;
	private bool isLoadedPlayGame = false;
	void Start () {
		if (countPlay == 0) {
			sdkControl = new SDKControl ();
			sdkControl.onSuccess += new EventHandler<System.EventArgs>(this.HandleOnSuccess);
			sdkControl.onError += new EventHandler<System.EventArgs> (this.HandleOnError);
			sdkControl.startSDK ();
			countPlay++ ;
		}
		this.interAdControl = new InterstitialAdControl ();
		this.interAdControl.setAdListener ();
		this.interAdControl.AdLoaded += new EventHandler<AdListenerEventAgr> (this.HandleAdLoaded);
		this.interAdControl.AdError += new EventHandler<AdListenerEventAgr> (this.HandleAdError);
		this.interAdControl.AdDismissed += new EventHandler<AdListenerEventAgr> (this.HandleAdDismissed);
	}
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}
	public void gamePlayOnclick(){
		if (isLoadedPlayGame == true) {
			this.interAdControl.showAds ("play_game");
		} else {
			Application.LoadLevel ("game");
		}
	}

	public void HandleOnSuccess(object sender, System.EventArgs args){
		this.interAdControl.loadAndShowAds ("start_app");
		this.interAdControl.loadAds ("play_game");
		sdkControl.showTest ("HandleOnSuccess");
	}
	public void HandleOnError(object sender, System.EventArgs args){
		sdkControl.showTest ("HandleOnError");
	}

	public void HandleAdLoaded(object sender, AdListenerEventAgr args){
		if (args.param == "play_game") {
			this.isLoadedPlayGame = true;
		}
		this.interAdControl.showTest ("HandleAdLoaded event received with param = "+args.param);
	}
	public void HandleAdError(object sender, AdListenerEventAgr args){
		// Only a failure after play_game had loaded moves on to the game; after a failed preload
		// the flag stays false, so the button loads game directly.
		if (args.param == "play_game" && this.isLoadedPlayGame == true) {
			Application.LoadLevel ("game");
		}
		this.interAdControl.showTest ("HandleAdFailed event received with param = "+args.param+" - "+args.error);
	}
	public void HandleAdDismissed(object sender, AdListenerEventAgr args){
		if (args.param == "play_game") {
			Application.LoadLevel ("game");
		}
		this.interAdControl.showTest ("HandleAdDismissed event received with param = "+args.param);
	}
}
