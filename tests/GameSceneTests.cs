/*
 * Drives the Map1 scene through the Play base and checks ground scrolling, level obstacles,
 * enemies, the HUD and the ads around game over and the menu. Each test loads the scene, advances
 * time with Host.Run or Host.Frame, posts events on EventDispatcher.Instance and then reads
 * positions, component state or the log that Count searches.
 */
using System.Globalization;
using System.Linq;
using Observer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameSceneTests : Play
{
	static float X(string name) => Scenes.Find(name).transform.position.x;
	static BGController Ground => Get<BGController>("allGround");
	/// <summary>
	/// Calls press once per 0.02 s frame until the time is used up, so the button is pressed again
	/// every frame, about 400 times for eight seconds.
	/// </summary>
	static void Hold(System.Action press, float seconds)
	{
		for (float t = 0; t < seconds; t += 0.02f) {
			press();
			Host.Frame(0.02f);
		}
	}

	[Fact]
	public void GroundScrollsWithinItsSpeedRangeStopsOnGameOverAndSwapsSegments()
	{
		Load("Map1");
		var ui = Get<UIController>("UI");
		Host.Run(1);
		Assert.Equal(-3.06f, X("allGround"), 2);
		Hold(ui.OnMoveRight, 8);
		// The long holds push the speed to its limits, near 9 after holding right and near 1 after
		// holding left, and Normal then sets exactly 3.
		Assert.InRange(Ground._speed, 8.97f, 9.02f);
		Hold(ui.OnMoveLeft, 10);
		Assert.InRange(Ground._speed, 0.98f, 1.02f);
		ui.Normal();
		Assert.Equal(3f, Ground._speed);

		// Game over freezes the ground for a full second, and after respawn it scrolls more than
		// two units within one second.
		EventDispatcher.Instance.PostEvent(EventID.OnGameOver, null);
		float stopped = X("allGround");
		Host.Run(1);
		Assert.Equal(stopped, X("allGround"));
		EventDispatcher.Instance.PostEvent(EventID.OnRespawn, null);
		Host.Run(1);
		Assert.True(X("allGround") < stopped - 2);

		// Ground0 is the front segment and has no obstacles; SwapBG moves it 20 units past
		// Ground2, gives it two children and puts it last in listBG, so segments are recycled from
		// front to back.
		var first = Scenes.Find("Ground0");
		Assert.Empty(first.transform.Children());
		Ground.SwapBG(first);
		Assert.Equal(X("Ground2") + 20, first.transform.position.x, 3);
		Assert.Equal(2, first.transform.Children().Count());
		Assert.Same(first, Ground.listBG.Last());
	}

	[Fact]
	public void EverySegmentButTheFirstGetsTheLevelsObstacles()
	{
		// A decimal comma locale reads the level XML the same.
		var before = CultureInfo.CurrentCulture;
		// The comma culture is current only around Load and is restored right after, so later
		// tests see the original culture.
		var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo.CurrentCulture = comma;
		Load("Map1");
		CultureInfo.CurrentCulture = before;
		Assert.Empty(Scenes.Find("Ground0").transform.Children());
		// Both later segments get a Zombie then a Bird, at the positions and scale the level data
		// gives.
		foreach (var segment in new[] { "Ground1", "Ground2" }) {
			var obstacles = Scenes.Find(segment).transform.Children().ToList();
			Assert.Equal(new[] { "Zombie(Clone)", "Bird(Clone)" }, obstacles.Select(o => o.gameObject.name));
			Assert.Equal(new Vector3(-4, -2, 0), obstacles[0].localPosition);
			Assert.Equal(new Vector3(5, 2, 0), obstacles[1].localPosition);
			Assert.Equal(new Vector3(0.5f, 0.5f, 1), obstacles[1].localScale);
			Assert.NotNull(obstacles[1].GetComponent<BaseEnemy>());
		}
		Assert.Throws<System.NullReferenceException>(() => XmlReader.GetListCharacter("<scene><actors><actor name=\"Zombie\" sx=\"1\" x=\"0\" y=\"0\"/></actors></scene>"));
	}

	[Fact]
	public void EnemiesTakeHitsOnlyOnceSeenAndAliveAndLeaveBehindTheCamera()
	{
		Load("Map1");
		var coin = Get<Text>("Coin");
		// Enemies are taken in Host.Objects order; after three seconds the first is on screen
		// between x 6 and 8, while a hit on the second changes nothing yet.
		var enemies = Host.Objects.Select(o => o.GetComponent<BaseEnemy>()).Where(e => e != null).ToList();
		var seen = enemies[0];
		var unseen = enemies[1];
		Host.Run(3);
		Assert.InRange(seen.transform.position.x, 6, 8);
		unseen.TakeDameTossFire(5);
		Assert.True(unseen.enabled);

		seen.TakeDameTossFire(5);
		Assert.True(seen.myAnim.bools["die"]);
		Assert.False(seen.myColi.enabled);
		Assert.True(seen.myRig2D.isKinematic);
		Assert.True(seen.myParticle.isPlaying);
		Assert.False(seen.enabled);
		Assert.Equal("10", coin.text);
		seen.TakeDameTossFire(5);
		Assert.Equal("10", coin.text);

		// After six more seconds the dead enemy compares equal to null, as a destroyed Unity
		// object does; hits then pay nothing during game over and pay 10 again after respawn.
		Host.Run(6);
		Assert.True(seen == null);
		Assert.False(unseen.Alive);
		EventDispatcher.Instance.PostEvent(EventID.OnGameOver, null);
		unseen.TakeDameTossFire(5);
		Assert.Equal("10", coin.text);
		EventDispatcher.Instance.PostEvent(EventID.OnRespawn, null);
		unseen.TakeDameTossFire(5);
		Assert.Equal("20", coin.text);

		// Hittable enemies left behind are destroyed, and a later game over reaches no listener of theirs.
		Host.Run(20);
		Assert.DoesNotContain(Host.Objects, o => o.GetComponent<BaseEnemy>() != null);
		EventDispatcher.Instance.PostEvent(EventID.OnGameOver, null);
	}

	[Fact]
	public void HudCountsCoinsHidesHeartsAndOpensTheGameOverPanelAfterTheAd()
	{
		Load("Map1");
		var ui = Get<UIController>("UI");
		Host.Run(1);
		ui.CalcuHeart(5);
		ui.CalcuHeart(-1);
		Assert.Equal(new[] { false, true, false }, ui.listHeart.Select(h => h.activeSelf));
		EventDispatcher.Instance.PostEvent(EventID.OnAddCoin, null);
		EventDispatcher.Instance.PostEvent(EventID.OnAddCoin, null);
		Assert.Equal("20", ui._txtCoin.text);

		// Game over opens nothing in the same call; one frame later the game_over ad has closed
		// and the panel is up with a screenshot, the move buttons hidden and the camera filter
		// off.
		EventDispatcher.Instance.PostEvent(EventID.OnGameOver, null);
		Assert.False(ui.objGameOver.activeSelf);
		Host.Frame(0.02f);
		Assert.Equal(1, Count("Ad shown and closed by the user: game_over"));
		Assert.True(ui.objGameOver.activeSelf);
		Assert.NotNull(ui._rawScreenshot.texture);
		Assert.False(ui.btnMove.activeSelf);
		Assert.False(ui._camFilter.enabled);

		// The dispatcher from before Replay compares equal to null after the reload frame; UI is
		// looked up again below because ui belongs to the replaced scene.
		var bus = EventDispatcher.Instance;
		ui.Replay();
		Host.Frame(0.02f);
		Assert.True(bus == null);
		Assert.Equal("0", Get<Text>("Coin").text);
		Get<UIController>("UI").BackToMenu();
		Host.Frame(0.02f);
		Assert.Equal("StartGame", Application.loadedLevelName);
	}

	[Fact]
	public void HudWithNoAdsOpensThePanelAtOnceRespawnsAfterTheVideoAndEscapesToTheMenu()
	{
		a.a.B.Fail = true;
		Load("StartGame");
		Load("Map1");
		var ui = Get<UIController>("UI");
		Host.Run(1);
		ui.CalcuHeart(0);
		EventDispatcher.Instance.PostEvent(EventID.OnGameOver, null);
		Host.Frame(0.02f);
		Assert.True(ui.objGameOver.activeSelf);
		Assert.Equal(0, Count("Ad shown"));

		float stopped = X("allGround");
		// Once the video's callback runs on a later frame, the first heart is back, the panel
		// closes, the move buttons return and the ground scrolls again.
		ui.ShowAds25s();
		Host.Run(1);
		Assert.Equal(1, Count("Unity Ads video played: video"));
		Assert.True(ui.listHeart[0].activeSelf);
		Assert.False(ui.objGameOver.activeSelf);
		Assert.True(ui.btnMove.activeSelf);
		Assert.True(X("allGround") < stopped);

		Host.Press(KeyCode.Escape);
		Assert.Equal("StartGame", Application.loadedLevelName);
		Assert.Equal(1, Count("Banner hidden"));
	}

	[Fact]
	public void EscapeShowsTheBackToMenuAdWhenLoaded()
	{
		Load("Map1");
		Host.Run(1);
		Host.Press(KeyCode.Escape);
		Host.Frame(0.02f);
		Assert.Equal(1, Count("Ad shown and closed by the user: back_to_menu"));
		Assert.Equal("StartGame", Application.loadedLevelName);
	}
}

static class TransformExtensions
{
	/// <summary>
	/// Scans every object in Host.Objects for those whose parent is t, so children come in
	/// Host.Objects order.
	/// </summary>
	public static System.Collections.Generic.IEnumerable<Transform> Children(this Transform t) =>
		Host.Objects.Select(o => o.transform).Where(c => c.parent == t);
}
