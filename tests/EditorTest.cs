/*
 * Drives the map editor through GUI events: Click and Type queue an event and run one frame, so
 * that frame's OnGUI gives the event to the control at that screen point. Board cells are painted
 * with Press. The test saves a level, loads it back and plays it.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The level editor.</summary>
public class EditorTest : GameTest
{
	static void Click(float x, float y)
	{
		GUI.QueueClick(x, y);
		Engine.Frame();
	}

	static void Type(float x, float y, string text)
	{
		GUI.QueueText(x, y, text);
		Engine.Frame();
	}

	[Fact]
	public void TheEditorPaintsALevelSavesItLoadsItBackAndTheLevelPlays()
	{
		// With editor true PlayGame has no GamePlay object; the S key opens the editor, whose box
		// is drawn at the origin.
		Load("PlayGame", true);
		Assert.Null(Find("GamePlay"));
		Engine.PressKey(KeyCode.S);
		Engine.Frame();
		Assert.Contains("Box (0,0 340x640) Map Editer", GUI.drawn);
		Click(130, 550);
		// Palette buttons are 33 wide starting at x 80, so this clicks 5 in from the tree's
		// button; an index of 2 would give 80 + 66 + 5 = 151.
		Click(80 + 33 * (int)SquareType.tree + 5, 85);
		Press("Square5-5");
		Click(5, 85);
		Click(80 + 33 * (int)SquareJellyType.jelly2 + 5, 85);
		Press("Square4-4");
		Type(85, 425, "950");
		Type(115, 265, "7");
		Type(85, 405, "1500");
		// Recording 950 makes Dispose delete the saved level file.
		levels.Add(950);
		Click(10, 550);
		Assert.True(File.Exists(Path.Combine(Application.dataPath, "Resources", "Levels", "950.json")));

		// The button at x 130 resets the board to normal squares, and the button at x 70 reads
		// level 950 back in.
		Click(130, 550);
		Assert.Equal(SquareType.normal, MapEditor.Instance.squares[5 * 11 + 5].type);
		Click(70, 550);
		Assert.Equal(SquareType.tree, MapEditor.Instance.squares[5 * 11 + 5].type);
		Assert.Equal(SquareJellyType.jelly2, MapEditor.Instance.squares[4 * 11 + 4].jellyType);
		Assert.Equal(7, LevelData.LimitMove);
		Assert.Equal(1500, LevelData.GetMission(MissionType.Score).amount);

		GamePlay.currentLevel = 950;
		Load("PlayGame");
		Run(2);
		Assert.Equal(SquareType.tree, Cell(5, 5).type);
		Assert.Equal(SquareJellyType.jelly2, Cell(4, 4).jellyType);
		Assert.NotNull(Cell(4, 4).item);
		Assert.Equal("7", Text("MoveNumber"));
	}
}
