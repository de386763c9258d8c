using UnityEngine;
using System.Collections;
using SDK.Api;
using System;

public class splControl : MonoBehaviour {
	/// <summary>
	/// Static, so the reference outlives this scene after the splash moves on.
	/// </summary>
	private static SDKControl sdkControl;
	public string NameNextLevel = "menu";
	public InterstitialAdControl interAdControl;
	void Start () {
		sdkControl = new SDKControl ();
		sdkControl.onSuccess += new EventHandler<System.EventArgs>(this.HandleOnSuccess);
		sdkControl.onError += new EventHandler<System.EventArgs> (this.HandleOnError);
		sdkControl.startSDK ();

		interAdControl = new InterstitialAdControl ();
		interAdControl.setAdListener ();
		interAdControl.AdLoaded += new EventHandler<AdListenerEventAgr> (this.HandleAdLoaded);
		interAdControl.AdError += new EventHandler<AdListenerEventAgr> (this.HandleAdError);
		interAdControl.AdDismissed += new EventHandler<AdListenerEventAgr> (this.HandleAdDismissed);
		// The fallback timer starts only after the request below finishes: 3 seconds if it failed,
		// 10 if it succeeded.
		StartCoroutine (GetDateTime ());
	}
	void ToMenu(){
		// Cancelling here stops a pending timed call from loading the level a second time.
		CancelInvoke ("ToMenu");
		Application.LoadLevel (NameNextLevel);
	}
	IEnumerator GetDateTime()
	{
		WWW www = new WWW("https://www.google.com");
		yield return www;

		if (www.error != null)
		{
			Invoke ("ToMenu",3f);
		}
		else
		{
			// The longer wait gives the start_app ad time to load. HandleAdLoaded cancels this
			// timer, or stops this request before it sets one.
			Invoke ("ToMenu",10f);
		}    
	}
	void LoadedAdsSkd(){
		CancelInvoke ("ToMenu");
	}
	public void HandleOnSuccess(object sender, System.EventArgs args){
		this.interAdControl.loadAndShowAds ("start_app");
	}
	public void HandleOnError(object sender, System.EventArgs args){
		ToMenu ();
	}

	public void HandleAdLoaded(object sender, AdListenerEventAgr args){
		// Once an ad has loaded, the splash waits for the dismiss or error event instead of the
		// timer, also one that a request still running would set.
		StopAllCoroutines ();
		CancelInvoke ("ToMenu");
	}
	public void HandleAdError(object sender, AdListenerEventAgr args){
		// Any ad error or dismissal moves on at once through ToMenu.
		ToMenu ();
	}
	public void HandleAdDismissed(object sender, AdListenerEventAgr args){
		ToMenu ();
	}
}
