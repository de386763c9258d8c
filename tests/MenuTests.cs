/*
 * Checks the StartGame menu: the Play button with and without an ad, the sound toggle and the
 * setting enemies read in Map1, the rate link, quitting on Escape, and the layout, ringing and
 * clicks of the more-games tiles. Menu looks up the Menu object of the loaded scene, so each test
 * loads StartGame first.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	static StartGame Menu => Get<StartGame>("Menu");

	[Fact]
	public void PlayShowsThePlayGameAdThenLoadsTheGameWithTheBannerHidden()
	{
		Load("StartGame");
		Assert.True(a.a.AdConfig.bannerShown);
		Assert.Equal(2, a.a.AdConfig.bannerPosition);
		Host.Run(1);
		// VaoGame leaves the scene unchanged within the call; one frame later the play_game ad has
		// closed, Map1 is loaded and the banner is hidden.
		Menu.VaoGame();
		Assert.Equal("StartGame", Application.loadedLevelName);
		Host.Frame(0.02f);
		Assert.Equal(1, Count("Ad shown and closed by the user: play_game"));
		Assert.Equal("Map1", Application.loadedLevelName);
		Assert.Equal(1, Count("Banner hidden"));
	}

	[Fact]
	public void PlayWithNoAdLoadsTheGameAtOnce()
	{
		a.a.B.Fail = true;
		Load("StartGame");
		Host.Run(1);
		Menu.VaoGame();
		Host.Frame(0.02f);
		Assert.Equal("Map1", Application.loadedLevelName);
		Assert.Equal(0, Count("Ad shown"));
		Assert.False(a.a.AdConfig.bannerShown);
	}

	/// <summary>
	/// Loads Map1 and calls the private playSound of the first enemy by reflection, then counts the
	/// clip in the log, which covers the whole test.
	/// </summary>
	int EnemySounds()
	{
		Load("Map1");
		var enemy = Host.Objects.Select(o => o.GetComponent<BaseEnemy>()).First(e => e != null);
		// An animation event plays the enemy's sound.
		typeof(BaseEnemy).GetMethod("playSound", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(enemy, new object[] { new AudioClip { name = "boom" } });
		return Count("Sound boom played");
	}

	[Fact]
	public void SoundButtonSwapsMusicSpriteAndTheStoredSettingThatEnemiesRead()
	{
		Load("StartGame");
		var music = Menu.GetComponent<AudioSource>();
		// The first press stops the music and stores 123, and no enemy sound plays; after a reload
		// the second press restarts it and stores 0, so the cumulative count reaches 1.
		Menu.SwichSound();
		Assert.False(music.isPlaying);
		Assert.Equal("SoundOff", Menu.imgSound.sprite.name);
		Assert.Equal(123, PlayerPrefs.GetInt("sound"));
		Assert.Equal(0, EnemySounds());

		Load("StartGame");
		Menu.SwichSound();
		Assert.True(Menu.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("SoundOn", Menu.imgSound.sprite.name);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Equal(1, EnemySounds());
	}

	[Fact]
	public void RateOpensTheStorePageAndEscapeQuits()
	{
		Load("StartGame");
		Menu.Rate();
		Assert.Equal(1, Count("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.runner"));
		Host.Press(KeyCode.Escape);
		Assert.Equal(1, Count("Application.Quit"));
	}

	static itemMoreGame[] Tiles(string content) => Host.Objects.Where(o => o.transform.parent == Scenes.Find(content).transform)
		.Select(o => o.GetComponent<itemMoreGame>()).Where(t => t != null).ToArray();

	[Fact]
	public void MoreGamesPanelsLayOutOneTilePerProfileThatRingsAndOpensItsPage()
	{
		Load("StartGame");
		// Column tiles sit 220 apart from y -590 at x 150 in content 740 high; row tiles sit 160
		// apart from x 445 at y -100 in content 570 wide.
		Assert.Equal(new Vector2(0, 740), ((RectTransform)Scenes.Find("Content1").transform).sizeDelta);
		var column = Tiles("Content1");
		Assert.Equal(new[] { -590f, -370f, -150f }, column.Select(t => t._rect.localPosition.y));
		Assert.All(column, t => Assert.Equal(new Vector3(150, t._rect.localPosition.y, 0), t._rect.localPosition));
		Assert.All(column, t => Assert.Equal(new Vector2(200, 200), t._rect.sizeDelta));
		Assert.Equal(new[] { "Icon0", "Icon1", "Icon2" }, column.Select(t => t._img.sprite.name));

		Assert.Equal(new Vector2(570, 0), ((RectTransform)Scenes.Find("Content2").transform).sizeDelta);
		var row = Tiles("Content2");
		Assert.Equal(new[] { 445f, 285f, 125f }, row.Select(t => t._rect.localPosition.x));
		Assert.All(row, t => Assert.Equal(-100f, t._rect.localPosition.y));

		var single = Tiles("MoreGames3").Single();
		Assert.Equal(new Vector3(0, -50, 0), single._rect.localPosition);
		Assert.Equal(new Vector2(120, 120), single._rect.sizeDelta);

		var tiles = column.Concat(row).Append(single).ToArray();
		Assert.All(tiles, t => Assert.Equal("idle", t._ani.state));
		// Tiles stay idle through 0.78 s and have all rung by about 2.08 s in total.
		Host.Run(0.78f);
		Assert.All(tiles, t => Assert.Equal("idle", t._ani.state));
		Host.Run(1.3f);
		Assert.All(tiles, t => Assert.Equal("rung", t._ani.state));

		const string page = "Application.OpenURL https://play.google.com/store/apps/details?id=com.example.";
		column[2].ClickMe();
		Assert.Equal(1, Count(page + "gamma\n"));
		single.ClickMe();
		// The single tile may show either Icon0 or Icon1, and its page follows the icon it shows.
		Assert.Equal(1, Count(page + (single._img.sprite.name == "Icon0" ? "alpha\n" : "beta\n")));
	}
}
