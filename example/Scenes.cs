/*
 * Builds the game's scenes in code: Register gives Engine one builder for each scene name and
 * creates the prefab templates once. Each builder creates objects under the names and tags the
 * scripts look up, and fills the public fields the scripts read. The static editor flag, set by
 * Program before a load, chooses PlayGame's platform and whether the editor objects are built. The
 * level and booster button templates are kept in statics so that later builders can hand them to
 * CreateMap2 and ItemsController.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The four scenes, built in code with the names the scripts look up and the values Unity's inspector
/// would give their public fields, and the prefabs the code loads.
/// </summary>
public static class Scenes
{
	/// <summary>PlayGame as the level editor: an editor platform and MapEditor.isEnabled.</summary>
	public static bool editor;

	/// <summary>
	/// Created in Register; lvMap is later given to CreateMap2.lvMap and boosterButton to
	/// ItemsController.ItemPrefab.
	/// </summary>
	static GameObject lvMap, boosterButton;

	public static void Register()
	{
		// The Loading scene holds only an AdMob object.
		Engine.scenes["Loading"] = () => Add<AdMobInteritial>("AdMob");
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["SelectLevel"] = SelectLevel;
		Engine.scenes["PlayGame"] = PlayGame;

		Engine.Prefab("Prefabs/Score", Add<UILabel>("Score").gameObject);
		Engine.Prefab("Prefabs/Lightning/Lightning Emitter", Add<LightningBolt>("Lightning Emitter").gameObject);
		// A level button: child 0 the stars, 1 the number, 2 the face.
		lvMap = Add<UIButton>("Level").gameObject;
		Add<UITexture>("Stars", lvMap);
		Add<UILabel>("Number", lvMap);
		Add<UISprite>("Face", lvMap);
		Engine.Prefab("Prefabs/LevelButton", lvMap);
		boosterButton = Add<UIButton>("Booster").gameObject;
		boosterButton.AddComponent<UISprite>();
		boosterButton.AddComponent<BoosterPrefab>();
		Add<UISprite>("none", boosterButton);
		Add<UILabel>("number", boosterButton).gameObject.SetActive(false);
		Engine.Prefab("Prefabs/BoosterButton", boosterButton);
	}

	/// <summary>
	/// Makes a new named object, optionally under parent, and returns the component added to it.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// A bare object with no components. An inactive one cannot be found by GameObject.Find.
	/// </summary>
	static GameObject Obj(string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	static void MainMenu()
	{
		Add<GameInit>("GameInit");
		Timer timer = Add<Timer>("Timer");
		timer.heart_text = Add<UILabel>("Hearts").gameObject;
		timer.time_text = Add<UILabel>("HeartTime").gameObject;
		timer.labelTime = Add<UILabel>("NextHeart").gameObject;
		Add<AdMobInteritial>("AdMob");
		Add<PushNotificationScripts>("Push");
		Add<managerMusic>("Music");
	}

	static void SelectLevel()
	{
		ControlMap map = Add<ControlMap>("ControlMap");
		map.vt1 = Add<UITexture>("Dot1");
		map.vt2 = Add<UITexture>("Dot2");
		map.vt3 = Add<UITexture>("Dot3");
		map.vt4 = Add<UITexture>("Dot4");
		map.vt5 = Add<UITexture>("Dot5");
		map.lv = Add<UILabel>("LevelsDone");
		map.starMax = Add<UILabel>("Stars");
		// The world pages, with the colliders that enter ControlMap's trigger when scrolled into view.
		UITexture[] pages = new UITexture[5];
		for (int i = 0; i < 5; i++)
		{
			pages[i] = Add<UITexture>("m" + (i + 1));
			pages[i].gameObject.AddComponent<Collider>();
		}
		map.m1 = pages[0];
		map.m2 = pages[1];
		map.m3 = pages[2];
		map.m4 = pages[3];
		map.m5 = pages[4];
		map.bg1 = Obj("WorldMap");
		map.pos1 = Obj("WorldButtons");
		// The second layout: one world's levels, shown when ControlMap.layout is 1.
		GameObject bg2 = map.bg2 = Obj("LevelMap");
		CreateMap2 levels = Add<CreateMap2>("LevelPages", bg2);
		levels.gameObject.AddComponent<Collider>();
		levels.lvMap = lvMap;
		levels.bg22 = Add<UITexture>("WorldBackground", bg2);
		levels.coin = Add<UILabel>("LevelGold", bg2);
		levels.vt11 = Add<UITexture>("PageDot1", bg2);
		levels.vt22 = Add<UITexture>("PageDot2", bg2);
		levels.vt33 = Add<UITexture>("PageDot3", bg2);
		levels.vt44 = Add<UITexture>("PageDot4", bg2);
		levels.vt55 = Add<UITexture>("PageDot5", bg2);
		GameObject[] grids = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// The names come out as map_20, map_40 up to map_100 ((i+1)*20), the names
			// ControllerUI.levelButtonHandler looks up. Grids sit 600 apart on x, four cells to a
			// line, 120 wide.
			UIGrid grid = Add<UIGrid>("map_" + (i + 1) * 20, bg2);
			grid.maxPerLine = 4;
			grid.cellWidth = grid.cellHeight = 120;
			grid.transform.localPosition = new Vector3(i * 600, 0, 0);
			grid.gameObject.tag = "map" + (i + 1) * 20;
			grid.gameObject.AddComponent<Collider>();
			grids[i] = grid.gameObject;
		}
		levels.posMap1 = grids[0];
		levels.posMap2 = grids[1];
		levels.posMap3 = grids[2];
		levels.posMap4 = grids[3];
		levels.posMap5 = grids[4];
		// Deactivated only after its children are built, so the level layout starts hidden and its
		// grids cannot be found by name until it is activated.
		bg2.SetActive(false);
		// These bars start inactive.
		map.heart = Obj("HeartBar", false);
		map.coins = Obj("CoinBar", false);
		map.wheel = Obj("WheelButton", false);
		map.btnop = Obj("OptionButton", false);

		CheckLive live = Add<CheckLive>("CheckLive");
		live.lbLive = Add<UILabel>("Lives");
		live.timeLabel = Add<UILabel>("LiveTime");
		live.coinLabel = Add<UILabel>("Gold");
		Add<AudioSource>("bgMusic");
		Add<UISprite>("btn_sound").gameObject.AddComponent<UIButton>().normalSprite = "bt_music1";
		Add<managerMusic>("Music");
		Add<AdMobInteritial>("AdMob");
		Add<UnityAdsImplement>("UnityAds");
		Add<UISprite>("Character").gameObject.AddComponent<CharacterRun>();
		Add<UISprite>("TapHint").gameObject.AddComponent<destroyAnim>();
		Add<UISprite>("Form").gameObject.AddComponent<AutoScaleFormInput>();
		Add<ControllerUI>("ControllerUI");
		foreach (string popup in new string[] { "Option", "Wheel", "IAP", "Popup", "popupBuyCoin", "BuyBooster", "popupEarnCoin", "Noconnect", "limitAds", "Help" })
			Add<Animator>(popup).gameObject.AddComponent<Collider>();
		// Tagged right after the loop creates "Popup"; Find works because the object is active.
		GameObject.Find("Popup").tag = "popup";
		for (int i = 1; i <= 2; i++)
			Add<Animator>("OptionItem" + i).gameObject.tag = "buttonsOption";
	}

	static void PlayGame()
	{
		// The editor flag decides the platform: WindowsEditor for the editor, otherwise
		// LinuxPlayer.
		Application.platform = editor ? RuntimePlatform.WindowsEditor : RuntimePlatform.LinuxPlayer;
		GamePlay play = Add<GamePlay>("GamePlay");
		play.scoreLabel = Add<UILabel>("ScoreNumber");
		play.winPopup = Add<UILabel>("Win").gameObject;
		play.winPopup.SetActive(false);
		play.losePopup = Add<UILabel>("Lose").gameObject;
		// The fixed text is shown when GamePlay.CheckWin activates the popup on a loss.
		play.losePopup.GetComponent<UILabel>().text = "Out of moves";
		play.losePopup.SetActive(false);
		Map map = Add<Map>("MapManager");
		map.ScoreColor = new List<Map.ScoreColorObj>();
		// One white entry for each of the ItemType values 0 to 5, the six colours.
		for (int i = 0; i < 6; i++)
		{
			Map.ScoreColorObj color = new Map.ScoreColorObj();
			color.type = (ItemType)i;
			color.color = Color.white;
			map.ScoreColor.Add(color);
		}
		// Must exist before any Item is made, because the Item constructor finds "MapItem" by name
		// to parent its object.
		Obj("MapItem");
		// GamePlay.Update finds this label by name every frame to show the moves left.
		Add<UILabel>("MoveNumber");
		Add<AudioSource>("Win2").gameObject.AddComponent<musicWin>();
		Add<Tutorial>("Tutorial");
		Add<MissionManager>("MissionManager");
		Add<AudioSource>("SoundEffect").gameObject.AddComponent<SoundEffect>();
		ItemsController items = Add<ItemsController>("ItemsController");
		items.ItemPrefab = boosterButton;
		// Three booster slots, 100 apart on x.
		items.arrPosBooster = new Vector3[] { new Vector3(-100, 0, 0), new Vector3(0, 0, 0), new Vector3(100, 0, 0) };
		for (int i = 1; i <= 3; i++)
			Add<UIButton>("Item_" + i);
		Add<Animator>("BuyBooster");
		Add<managerMusic>("Music");
		Add<AdMobInteritial>("AdMob");
		// Outside the editor the scene ends here.
		if (!editor)
			return;
		Obj("MapEdit");
		Obj("ShareFace");
		MapEditor mapEditor = Add<MapEditor>("MapEditor");
		mapEditor.isEnabled = true;
		mapEditor.face = Obj("Face");
		mapEditor.xoa1 = Obj("Xoa");
		mapEditor.TextureGameMode = Palette(typeof(GameMode));
		mapEditor.TextureSquare = Palette(typeof(SquareType));
		mapEditor.TextureSquareJelly = Palette(typeof(SquareJellyType));
		mapEditor.TextureSquareItem = Palette(typeof(ItemType));
		mapEditor.TextureItemChoose = Palette(typeof(ItemType));
		mapEditor.TextureItemChooseCombo = Palette(typeof(ComboType));
		// Ids 1 to 3 keep ItemFive, ItemFourX and ItemFish; ids 4 and up keep ItemSwitch,
		// ItemDestroy and ItemAddMove. No (0) is in neither list.
		mapEditor.TextureBoosterSelectLevel = Array.FindAll(Palette(typeof(Booster)), t => t.id >= 1 && t.id <= 3);
		mapEditor.TextureBoosterPlay = Array.FindAll(Palette(typeof(Booster)), t => t.id >= 4);
	}

	/// <summary>An editor palette: one entry a value of the enum, its picture named after it.</summary>
	static SmartTexture[] Palette(Type values)
	{
		List<SmartTexture> palette = new List<SmartTexture>();
		// Values come in Enum.GetValues order, and each id is the value cast to int.
		foreach (object value in Enum.GetValues(values))
		{
			SmartTexture entry = new SmartTexture();
			entry.id = (int)value;
			entry.text = value.ToString();
			// A 1x1 texture named after the value, so Print shows that name in angle brackets.
			entry.texture = new Texture2D(1, 1);
			entry.texture.name = entry.text;
			palette.Add(entry);
		}
		return palette.ToArray();
	}
}
