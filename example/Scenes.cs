// The scenes that the scripts load, built in code as the editor would hold them: objects, tags,
// names and the field values that the scripts read. Art is blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers one builder per scene name in Host.scenes, and the host runs the matching builder when
/// that scene loads. Each builder makes its scene's objects with Make and Child and fills in the
/// public fields that the scripts read. While a builder runs, Host.building is set, so no Awake
/// runs until the whole scene exists. Prefabs made with Host.Prefab stay outside the scene until a
/// script clones them. Find looks objects up by name for Program and for the builders alike.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.scenes["splash"] = Splash;
		Host.scenes["StartGame"] = StartGame;
		Host.scenes["Map1"] = Map1;
		// The scene key is "demo", but its one object is named "Demo".
		Host.scenes["demo"] = () => Make("Demo", typeof(DemoScript));
		Host.scenes["game"] = Game;
	}

	/// <summary>
	/// Gives the first scene object, in creation order, whose name matches exactly, and null for an
	/// unknown name or null.
	/// </summary>
	public static GameObject Find(string name) => Host.Objects.FirstOrDefault(o => o.name == name);

	static GameObject Make(string name, params Type[] components) => new GameObject(name, components);
	/// <summary>
	/// The parent setter keeps the world position, so a child made under a parent at (5, 0, 0) gets
	/// localPosition (-5, 0, 0). Callers that want a local offset set it afterwards.
	/// </summary>
	static GameObject Child(string name, GameObject parent, params Type[] components)
	{
		var o = Make(name, components);
		o.transform.parent = parent.transform;
		return o;
	}
	/// <summary>
	/// An object hidden while the scene is built is skipped by the end-of-load Wake. Its components
	/// get Awake only when something calls SetActive(true).
	/// </summary>
	static GameObject Hidden(GameObject o)
	{
		o.SetActive(false);
		return o;
	}
	/// <summary>
	/// Camera.main finds the camera by this tag. Without it, Frame sends no OnBecameVisible or
	/// OnBecameInvisible messages.
	/// </summary>
	static GameObject Camera() => new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };

	static void Splash()
	{
		Camera();
		// NameNextLevel has to equal a key registered in Register, or LoadLevel logs an error and
		// stays in the current scene.
		Make("SplashControl", typeof(splControl)).GetComponent<splControl>().NameNextLevel = "StartGame";
	}

	static void StartGame()
	{
		Camera();
		var menu = Make("Menu", typeof(AudioSource), typeof(StartGame)).GetComponent<StartGame>();
		menu.GetComponent<AudioSource>().Play();
		menu.SoundOn = new Sprite { name = "SoundOn" };
		menu.SoundOff = new Sprite { name = "SoundOff" };
		menu.imgSound = Make("BtnSound", typeof(RectTransform), typeof(Image)).GetComponent<Image>();
		menu.imgSound.sprite = menu.SoundOn;
		menu.package = "com.example.runner";

		// The tile is a prefab, so it runs no script itself. Each list clones it, and Clone points
		// the copy's _img, _rect and _ani at the copy's own components, not at these.
		var tile = Host.Prefab("ItemMoreGame", typeof(RectTransform), typeof(Image), typeof(Animator), typeof(itemMoreGame));
		var item = tile.GetComponent<itemMoreGame>();
		item._img = tile.GetComponent<Image>();
		item._rect = (RectTransform)tile.transform;
		item._ani = tile.GetComponent<Animator>();
		string[] packages = { "com.example.alpha", "com.example.beta", "com.example.gamma" };
		// Package i is paired with the sprite named "Icon" + i, for example com.example.beta with
		// Icon1.
		Sprite Icon(int i) => new Sprite { name = "Icon" + i };

		var list1 = Make("MoreGames1", typeof(RectTransform), typeof(Type1Control)).GetComponent<Type1Control>();
		list1.SizeScrollView = new Vector2(300, 500);
		list1._rect = (RectTransform)list1.transform;
		list1._rectContent = (RectTransform)Child("Content1", list1.gameObject, typeof(RectTransform)).transform;
		list1.sizeObj = new Vector2(200, 200);
		list1.distanceObj = new Vector2(20, 20);
		list1.ObjProfile = packages.Select((p, i) => new Obj { _package = p, _sprite = Icon(i) }).ToArray();
		list1.ObjMore = tile;

		var list2 = Make("MoreGames2", typeof(RectTransform), typeof(Type2Control)).GetComponent<Type2Control>();
		list2._rect = (RectTransform)list2.transform;
		// A RectTransform starts at 100×100, so this list is the only one given its size here.
		list2._rect.sizeDelta = new Vector2(600, 200);
		list2._rectContent = (RectTransform)Child("Content2", list2.gameObject, typeof(RectTransform)).transform;
		list2.sizeObj = new Vector2(150, 150);
		list2.distanceObj = new Vector2(10, 10);
		list2.ObjProfile = packages.Select((p, i) => new Obj1 { _package = p, _sprite = Icon(i) }).ToArray();
		list2.ObjMore = tile;

		var one = Make("MoreGames3", typeof(RectTransform), typeof(Type3Control)).GetComponent<Type3Control>();
		one.sizeObj = new Vector2(120, 120);
		one.PosObj = new Vector2(0, -50);
		// Only the first two packages are used, with Icon0 and Icon1.
		one.ObjProfile = packages.Take(2).Select((p, i) => new Obj2 { _package = p, _sprite = Icon(i) }).ToArray();
		one.ObjMore = tile;
	}

	static void Map1()
	{
		var camera = Camera();
		var filter = camera.AddComponent<CameraFilterPack_Blend2Camera_Luminosity>();
		// Disabled, so Frame skips its Start and Update until UIController, which gets it below,
		// switches it on.
		filter.enabled = false;
		Make("Player").tag = "Toss";

		var prefabs = new List<GameObject>();
		foreach (var name in new[] { "Zombie", "Bird" }) {
			// GenMapByXML picks a prefab by its exact name, so an actor in Level1.xml must be
			// named Zombie or Bird.
			var enemy = Host.Prefab(name, typeof(Animator), typeof(Rigidbody2D), typeof(Collider2D), typeof(ParticleSystem), typeof(BaseEnemy));
			prefabs.Add(enemy);
		}
		var ground = Make("allGround", typeof(BGController), typeof(GenMapByXML));
		var gen = ground.GetComponent<GenMapByXML>();
		// The file is read while the scene is built. If it is missing, the exception leaves the
		// builder, and EndFrame's finally still clears building.
		gen.levelXml = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Levels", "Level1.xml")));
		gen.listPrefab = prefabs;
		var bg = ground.GetComponent<BGController>();
		bg._speed = 3;
		bg.listBG = new List<GameObject>();
		for (int i = 0; i < 3; i++) {
			var segment = Child("Ground" + i, ground);
			// allGround is at the origin, so the segments sit at x 0, 20 and 40, with y -3.
			segment.transform.localPosition = new Vector3(20 * i, -3, 0);
			bg.listBG.Add(segment);
		}

		var canvas = Make("Canvas", typeof(RectTransform));
		var ui = Child("UI", canvas, typeof(RectTransform), typeof(UIController)).GetComponent<UIController>();
		// The hearts are children of the canvas, not of UI.
		ui.listHeart = Enumerable.Range(0, 3).Select(i => Child("Heart" + i, canvas, typeof(RectTransform), typeof(Image))).ToList();
		ui.objGameOver = Hidden(Child("GameOverPanel", canvas, typeof(RectTransform)));
		// The screenshot is under the hidden panel, so it stays inactive until the panel is shown.
		ui._rawScreenshot = Child("Screenshot", ui.objGameOver, typeof(RectTransform), typeof(RawImage)).GetComponent<RawImage>();
		ui.btnMove = Child("BtnMove", canvas, typeof(RectTransform), typeof(Image));
		ui._txtCoin = Child("Coin", canvas, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
		ui._txtCoin.text = "0";
		ui._camFilter = filter;
	}

	static void Game()
	{
		var game = Make("Game", typeof(GamePlay)).GetComponent<GamePlay>();
		// Both loading objects start hidden, so their Awake waits until they are activated.
		game.loadingTH2 = Hidden(Make("LoadingTH2"));
		game.loadingTH3 = Hidden(Make("LoadingTH3"));
	}
}
