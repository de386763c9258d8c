/*
 * Runs the demo and game scenes that use the SDK.Api wrappers, and the wrappers on their own,
 * reading the log for SDK start, ad requests and closes, toasts, quits and scene loads. Tests that
 * set a.a.B.Fail expect the failure outcomes, and Play clears it before each test.
 */
using System;
using SDK.Api;
using UnityEngine;
using Xunit;

public class SdkDemoTests : Play
{
	// DemoScript starts the SDK once per process, so every load of demo that runs a frame is here, in order.
	[Fact]
	public void DemoMenuStartsTheSdkOnceAndPlaysThroughThePlayGameAd()
	{
		// Within 1.5 s the first load starts the SDK, shows and closes start_app and loads
		// play_game; play then shows it and moves to game.
		Load("demo");
		Host.Run(1.5f);
		Assert.Equal(1, Count("Toast: HandleOnSuccess"));
		Assert.Equal(1, Count("Ad shown and closed by the user: start_app"));
		Assert.Equal(1, Count("HandleAdLoaded event received with param = play_game"));
		Get<DemoScript>("Demo").gamePlayOnclick();
		Host.Run(0.1f);
		Assert.Equal(1, Count("Ad shown and closed by the user: play_game"));
		Assert.Equal("game", Application.loadedLevelName);

		a.a.B.Fail = true;
		Load("demo");
		var demo = Get<DemoScript>("Demo");
		// Calling HandleOnSuccess by hand still leaves one SDK start in the log, and the play_game
		// load fails with no fill, so the scene stays demo.
		demo.HandleOnSuccess(null, EventArgs.Empty);
		Host.Run(1);
		Assert.Equal(1, Count("Ad SDK started"));
		Assert.Equal(1, Count("HandleAdFailed event received with param = play_game - no fill"));
		Assert.Equal("demo", Application.loadedLevelName);
		Host.Press(KeyCode.Escape);
		Assert.Equal(1, Count("Application.Quit"));
		// With nothing loaded, play still reaches game one frame later.
		demo.gamePlayOnclick();
		Host.Frame(0.02f);
		Assert.Equal("game", Application.loadedLevelName);
	}

	// The demo scene is built but left before it runs a frame, so its SDK start stays for the test above.
	static string RunUntilDemo()
	{
		// Returns the scene reached within two seconds of frames, then loads game without running
		// a frame.
		RunUntil(() => Application.loadedLevelName == "demo", 2);
		var scene = Application.loadedLevelName;
		Host.Load("game");
		return scene;
	}

	[Fact]
	public void DemoGameShowsBackToMenuOnceLoadedAndGameOverWithAMessage()
	{
		Load("game");
		Assert.True(a.a.AdConfig.bannerShown);
		Assert.Equal(4, a.a.AdConfig.bannerPosition);
		var game = Get<GamePlay>("Game");
		// Loading TH3 shows its loading object until the load ends within a second; after showing
		// TH3 the game_over ad and popup appear and the log holds two game_over requests.
		game.loadAndShowAdsTH1();
		game.loadAdsTH3();
		Host.Run(0.1f);
		Assert.True(game.loadingTH3.activeSelf);
		Host.Run(1);
		Assert.False(game.loadingTH3.activeSelf);
		Assert.Equal(1, Count("Ad shown and closed by the user: play_game"));
		game.showAdsTH3();
		Host.Run(0.1f);
		Assert.Equal(1, Count("Ad shown and closed by the user: game_over"));
		Assert.Equal(1, Count("Show popup Game Over"));
		Assert.Equal(2, Count("Ad requested: game_over"));

		game.loadAdsTH2();
		Assert.True(game.loadingTH2.activeSelf);
		Host.Run(0.6f);
		Assert.False(game.loadingTH2.activeSelf);
		// Showing the loaded TH2 ad ends in demo after back_to_menu closes.
		game.showAdsTH2();
		Assert.Equal("demo", RunUntilDemo());
		Assert.Equal(1, Count("Ad shown and closed by the user: back_to_menu"));
	}

	[Fact]
	public void DemoGameEndsTheLoadingObjectsOfFailedLoadsAndGoesBackAtOnceWithNothingLoaded()
	{
		a.a.B.Fail = true;
		Load("game");
		var game = Get<GamePlay>("Game");
		// Failed loads still hide both loading objects, and TH3 and TH2 still show the popup and
		// return to demo.
		game.loadAdsTH2();
		game.loadAdsTH3();
		Host.Run(0.6f);
		Assert.False(game.loadingTH2.activeSelf);
		Assert.False(game.loadingTH3.activeSelf);
		game.showAdsTH3();
		Assert.Equal(1, Count("Show popup Game Over"));
		game.showAdsTH2();
		Assert.Equal("demo", RunUntilDemo());
		Host.Frame(0.02f);
		// Escape in game hides the banner and returns to demo.
		Host.Press(KeyCode.Escape);
		Assert.False(a.a.AdConfig.bannerShown);
		Assert.Equal("demo", RunUntilDemo());
	}

	[Fact]
	public void AdsApiReachesTheSdkAndItsAnswersComeBackAsEvents()
	{
		var sdk = new SDKControl();
		string started = null;
		sdk.onSuccess += (s, e) => started = "success";
		sdk.onError += (s, e) => started = "error";
		// startSDK answers on the next frame, through onSuccess, or through onError once
		// a.a.B.Fail is set.
		sdk.startSDK();
		Assert.Null(started);
		Host.Frame(0.02f);
		Assert.Equal("success", started);
		sdk.showTest("hello");
		sdk.exitApp();
		Assert.Equal(1, Count("Toast: hello"));
		Assert.Equal(1, Count("Application.Quit"));

		var ads = new InterstitialAdControl();
		string events = "";
		ads.AdLoaded += (s, e) => events += "loaded " + e.param + ";";
		ads.AdError += (s, e) => events += "error " + e.param + " " + e.error + ";";
		ads.AdDismissed += (s, e) => events += "dismissed " + e.param + ";";
		// Showing before a load gives the ad not loaded error; a load raises AdLoaded, a show
		// AdDismissed and loadAndShowAds both, in the order of the expected string.
		ads.setAdListener();
		ads.loadAds("one");
		ads.showAds("two");
		Host.Run(1);
		ads.showAds("one");
		ads.loadAndShowAds("three");
		Host.Run(1);
		Assert.Equal("error two ad not loaded;loaded one;dismissed one;loaded three;dismissed three;", events);
		ads.addDeviceTest("device-1");
		Assert.Contains("device-1", com.facebook.ads.AdSettings.testDevices);

		var banner = new BannerAdControl();
		banner.showBanner(3);
		Assert.True(a.a.AdConfig.bannerShown);
		Assert.Equal(3, a.a.AdConfig.bannerPosition);
		banner.hideBanner();
		Assert.False(a.a.AdConfig.bannerShown);

		a.a.B.Fail = true;
		sdk.startSDK();
		ads.loadAds("four");
		Host.Run(1);
		Assert.Equal("error", started);
		Assert.EndsWith("error four no fill;", events);
	}
}
