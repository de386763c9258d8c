/*
 * Game scene ad flow: shows a banner on start and drives one interstitial control for three
 * placements. TH1 loads and shows play_game at once. TH2 and TH3 preload back_to_menu or game_over
 * behind a loading object, and the matching show call plays the ad only if its flag says it
 * loaded, clearing the flag. Load, error and dismiss events hide the loading objects and route to
 * the demo scene or the game over popup.
 */
using UnityEngine;
using SDK.Api;
using System;

public class GamePlay : MonoBehaviour {

	public GameObject loadingTH2;
	public GameObject loadingTH3;
	private BannerAdControl bannerAdControl = null;
	private InterstitialAdControl interAdControl;
	private bool isLoadedBackToMenu = false;
	private bool isLoadedGameOver = false;
	public void loadAndShowAdsTH1(){
		this.interAdControl.loadAndShowAds ("play_game");
	}
	public void loadAdsTH2(){
		this.interAdControl.loadAds ("back_to_menu");
		// The loading object stays active until HandleAdLoaded or HandleAdError gets back_to_menu.
		this.loadingTH2.SetActive (true);
	}
	public void showAdsTH2(){
		if (this.isLoadedBackToMenu == true) {
			this.interAdControl.showAds ("back_to_menu");
			// The flag is cleared as the ad is shown, so a second call loads demo directly instead
			// of showing the ad again.
			this.isLoadedBackToMenu = false;
		} else {
			Application.LoadLevel ("demo");
		}
	}
	public void loadAdsTH3(){
		this.interAdControl.loadAds ("game_over");
		this.loadingTH3.SetActive (true);
	}
	public void showAdsTH3(){
		if (this.isLoadedGameOver == true) {
			this.interAdControl.showAds ("game_over");
			this.isLoadedGameOver = false;
		} else {
			// Without a loaded ad the game over popup shows now and a new game_over load starts,
			// so the next call can show an ad.
			this.interAdControl.showTest ("Show popup Game Over");
			this.interAdControl.loadAds ("game_over");
		}
	}
	void Start () {
		this.bannerAdControl = new BannerAdControl ();
		this.bannerAdControl.showBanner (4);
		this.interAdControl = new InterstitialAdControl ();
		this.interAdControl.setAdListener ();
		this.interAdControl.AdLoaded += new EventHandler<AdListenerEventAgr> (this.HandleAdLoaded);
		this.interAdControl.AdError += new EventHandler<AdListenerEventAgr> (this.HandleAdError);
		this.interAdControl.AdDismissed += new EventHandler<AdListenerEventAgr> (this.HandleAdDismissed);
	}
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			this.bannerAdControl.hideBanner ();
			Application.LoadLevel ("demo");
		}
	}
	public void HandleAdLoaded(object sender, AdListenerEventAgr args){
		if (args.param == "back_to_menu") {
			this.isLoadedBackToMenu = true;
			this.loadingTH2.SetActive (false);
		} else if (args.param == "game_over"){
			this.isLoadedGameOver = true;
			this.loadingTH3.SetActive (false);
		}
		this.interAdControl.showTest ("HandleAdLoaded event received with param = "+args.param);
	}
	public void HandleAdError(object sender, AdListenerEventAgr args){
		// A failed load ends its loading indicator too.
		if (args.param == "back_to_menu") {
			this.loadingTH2.SetActive (false);
		} else if (args.param == "game_over"){
			this.loadingTH3.SetActive (false);
		}
		// This branch needs the flag still set, meaning the ad loaded but showAdsTH2 has not yet
		// shown it and cleared the flag.
		if (args.param == "back_to_menu" && this.isLoadedBackToMenu == true) {
			Application.LoadLevel ("demo");
		}else if(args.param == "game_over" && this.isLoadedGameOver == true){
			this.interAdControl.showTest ("Show popup Game Over");
			this.interAdControl.loadAds ("game_over");
		}
		this.interAdControl.showTest ("HandleAdFailed event received with param = "+args.param+" - "+args.error);
	}
	public void HandleAdDismissed(object sender, AdListenerEventAgr args){
		if (args.param == "back_to_menu") {
			Application.LoadLevel ("demo");
		}else if(args.param == "game_over"){
			this.interAdControl.showTest ("Show popup Game Over");
			this.interAdControl.loadAds ("game_over");
		}
		this.interAdControl.showTest ("HandleAdDismissed event received with param = "+args.param);
	}
}
