/*
 * Checks the splash scene: it starts the ad SDK, shows start_app and loads StartGame once, at once
 * when the SDK fails and three seconds after a fetch with no ad.
 */
using SDK.Api;
using UnityEngine;
using Xunit;

public class SplashTests : Play
{
	[Fact]
	public void TheStartAppAdIsShownThenTheMenuLoadsOnce()
	{
		Load("splash");
		RunUntil(() => Application.loadedLevelName == "StartGame");
		// Twelve more seconds show the timer never loads StartGame a second time.
		Host.Run(12);
		Assert.Equal(1, Count("Ad SDK started"));
		Assert.Equal(1, Count("Ad shown and closed by the user: start_app"));
		Assert.Equal(1, Count("Loaded scene StartGame"));
	}

	[Fact]
	public void AFailingSdkMovesOnAtOnceAndTheTimerNeverLoadsTwice()
	{
		a.a.B.Fail = true;
		Load("splash");
		Host.Run(0.1f);
		Assert.Equal("StartGame", Application.loadedLevelName);
		Host.Run(12);
		Assert.Equal(1, Count("Loaded scene StartGame"));
	}

	[Fact]
	public void WithNoAdTheTimerMovesOnThreeSecondsAfterAFailedFetch()
	{
		Load("splash");
		// Another listener takes the ad SDK's answers, so the splash hears of no ad.
		new InterstitialAdControl().setAdListener();
		// Still splash at 2.9 s, StartGame by 3.1 s.
		Host.Run(2.9f);
		Assert.Equal("splash", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("StartGame", Application.loadedLevelName);
	}
}
