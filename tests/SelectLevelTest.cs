/*
 * Drives the SelectLevel scene by sending it its own messages: trigger enters and exits from map
 * colliders, the world and level button handlers, and the Escape key. Enter sends another object's
 * collider to a message on the target. Texture reads a texture name. Escape runs one frame after
 * the key so its effect can be seen.
 */
using UnityEngine;
using Xunit;

/// <summary>The world map and the level select of the SelectLevel scene.</summary>
public class SelectLevelTest : GameTest
{
	static void Enter(string target, string collider, string message = "OnTriggerEnter") { Find(target).SendMessage(message, Find(collider).GetComponent<Collider>()); }
	static string Texture(string name) { return Find(name).GetComponent<UITexture>().mainTexture.name; }

	static void Escape()
	{
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
	}

	[Fact]
	public void ThePageInViewShowsItsLevelsAndStarsAWorldButtonOpensItsLevelsAndEscapeGoesBack()
	{
		DataGame.Instance.LevelMax = 150;
		DataGame.Instance.Star.Add(new StarObj { Level = 5, Amount = 3 });
		DataGame.Instance.Star.Add(new StarObj { Level = 120, Amount = 2 });
		Load("SelectLevel");
		// With LevelMax 150, the page for m1 counts 100 levels done and the 3 stars of level 5.
		// The page for m2 counts 50 and the 2 stars of level 120, and the two page dots change
		// texture.
		Enter("ControlMap", "m1");
		Assert.Equal("100", Text("LevelsDone"));
		Assert.Equal("3", Text("Stars"));
		Enter("ControlMap", "m2");
		Engine.Frame();
		Assert.Equal("50", Text("LevelsDone"));
		Assert.Equal("2", Text("Stars"));
		Assert.Equal("o2", Texture("Dot2"));
		Assert.Equal("o1", Texture("Dot1"));

		Find("ControllerUI").SendMessage("worldButtonHandler");
		Engine.Frame();
		Assert.NotNull(Find("LevelMap"));
		Assert.Null(Find("WorldMap"));
		// The world button replaces WorldMap with LevelMap, which holds Level101. The first Escape
		// goes back to the world map within the scene, and the second leaves for MainMenu.
		Assert.NotNull(Find("Level101"));
		Escape();
		Assert.Equal("SelectLevel", Application.loadedLevelName);
		Assert.NotNull(Find("WorldMap"));
		Escape();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void WithAPopupOpenOnLayerTwoEscapeHidesThePopups()
	{
		Load("SelectLevel");
		Enter("ControlMap", "Popup");
		// On layer 2, Escape plays the popup hide animations and drops to layer 1 instead of
		// leaving the scene. After the trigger exit and a wait, Escape leaves.
		ControllerUI.CurrentLayer = 2;
		Escape();
		Assert.Equal("SelectLevel", Application.loadedLevelName);
		Assert.Equal("hiddenPopup", Find("BuyBooster").GetComponent<Animator>().state);
		Assert.Equal("Button Hidden", Find("OptionItem1").GetComponent<Animator>().state);
		Assert.Equal(1, ControllerUI.CurrentLayer);
		Enter("ControlMap", "Popup", "OnTriggerExit");
		Run(1.1f);
		Escape();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelButtonsShowDoneCurrentAndLockedAndAnOpenOneStartsItsLevel()
	{
		DataGame.Instance.LevelMax = 3;
		DataGame.Instance.Star.Add(new StarObj { Level = 1, Amount = 3 });
		DataGame.Instance.Store.Gold = 42;
		ControlMap.layout = 1;
		Load("SelectLevel");
		// With LevelMax 3, level 1 shows button-1 and a three-star texture, level 3 has button-2
		// on its third child, and level 4 shows button-3.
		Assert.Equal("button-1", Find("Level1").GetComponent<UIButton>().normalSprite);
		Assert.Equal("star_3", Find("Level1").transform.GetChild(0).GetComponent<UITexture>().mainTexture.name);
		Assert.Equal("button-2", Find("Level3").transform.GetChild(2).GetComponent<UISprite>().spriteName);
		Assert.Equal("button-3", Find("Level4").GetComponent<UIButton>().normalSprite);
		Assert.Equal("42", Text("LevelGold"));
		Assert.Equal(new Vector3(120, -120, 0), Find("Level6").transform.localPosition);

		Find("ControllerUI").SendMessage("levelButtonHandler", Find("Level4"));
		Engine.Frame();
		// Level 4 does not start, and it still does not start after LevelMax is raised to 4.
		Assert.Equal("SelectLevel", Application.loadedLevelName);
		DataGame.Instance.LevelMax = 4;
		Find("ControllerUI").SendMessage("levelButtonHandler", Find("Level4"));
		Engine.Frame();
		Assert.Equal("SelectLevel", Application.loadedLevelName);
		Find("map_20").transform.position = new Vector3(-600, 0, 0);
		Find("ControllerUI").SendMessage("levelButtonHandler", Find("Level3"));
		Engine.Frame();
		// Level 3 opens PlayGame with currentLevel 3, and on return map_20 is back where it was
		// moved.
		Assert.Equal("PlayGame", Application.loadedLevelName);
		Assert.Equal(3, GamePlay.currentLevel);
		Load("SelectLevel");
		Assert.Equal(new Vector3(-600, 0, 0), Find("map_20").transform.position);
	}
}
