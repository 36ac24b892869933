using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a new player (a PlayerPrefs file of its own) with seeded randomness, on the scenes
/// that the example builds; Debug.Log goes to log.
/// </summary>
public abstract class GameTest : IDisposable
{
	static GameTest() { Scenes.Register(); }

	protected StringWriter log = new StringWriter();
	TextWriter console = Console.Out;
	protected List<int> levels = new List<int>();

	protected GameTest()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
		DataGame.Instance = DataGame.LoadDataLocal();
		DataGame.currentItemOnPlay = Booster.No;
		UnityEngine.Random.seed = 1;
		GamePlay.currentLevel = 1;
		ControlMap.layout = 0;
		ControlMap.world = 1;
		ControllerUI.CurrentLayer = 1;
		ControllerUI.xpo1 = Vector3.zero;
		managerMusic.flag_music = managerMusic.flag_sound = true;
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(PlayerPrefs.path);
		foreach (int level in levels)
			File.Delete(Path.Combine(Application.dataPath, "Resources", "Levels", level + ".json"));
	}

	protected static void Load(string scene, bool editor = false)
	{
		Scenes.editor = editor;
		Engine.Load(scene);
		Engine.Frame();
	}

	protected static void Run(float seconds) { Engine.RunSeconds(seconds); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }
	protected static void Press(string name) { Find(name).SendMessage("OnPress", true); }
	protected static Square Cell(int row, int col) { return Map.Instance.GetSquare(row, col); }

	/// <summary>Swaps the items on two cells and lets the board settle.</summary>
	protected static void Swap(int row1, int col1, int row2, int col2, float seconds = 3)
	{
		Press("Item" + row1 + "-" + col1);
		Press("Item" + row2 + "-" + col2);
		Run(seconds);
	}

	/// <summary>
	/// Saves a level through the game's LevelDataTemp and makes it the one PlayGame plays. The rows, top
	/// first, end at board row 1 and start at column 1; a cell is written as the example prints it: an
	/// item ("b." blue, "r|" a red four_vertical, "gx", "p5", "of", "1." fruit1) or a square ("__" an
	/// empty cell, "TT", "c2", "##"), then "v" for a drop-fruit cell, "L" for a lock or a jelly level.
	/// A fruit level's goal is every fruit1 on the board.
	/// </summary>
	protected int Level(GameMode mode, int moves, int score, params string[] rows)
	{
		LevelDataTemp level = new LevelDataTemp();
		level.Level = 900 + levels.Count;
		level.mode = mode;
		level.LimitMove = moves;
		level.TargetScore = score;
		level.TargetStar = new int[] { score, score * 2, score * 3, 0, 0, 0, 0 };
		for (int r = 0; r < rows.Length; r++)
		{
			string[] cells = rows[r].Split(' ');
			for (int c = 0; c < cells.Length; c++)
			{
				int row = rows.Length - r, col = c + 1;
				string cell = cells[c];
				int type = Array.IndexOf(new[] { "  ", "..", "__", "##", "TT", "LL", "vv", "c1", "c2" }, cell.Substring(0, 2));
				if (type < 0)
				{
					type = (int)SquareType.normal;
					ItemType item = cell[0] == '1' ? ItemType.fruit1 : cell[0] == '2' ? ItemType.fruit2 : (ItemType)"roygbp".IndexOf(cell[0]);
					level.ListSquareDefault.Add(new SquareItemDefault(row, col, item, (ComboType)".|-x5f".IndexOf(cell[1])));
				}
				char mark = cell.Length > 2 ? cell[2] : ' ';
				type = mark == 'v' ? (int)SquareType.normal_drop_fruit : mark == 'L' ? (int)SquareType.buckle : type;
				level.map[row * Map.maxCol + col] = type + (char.IsDigit(mark) ? 100 * (mark - '0') : 0);
			}
		}
		if (mode == GameMode.Fall_Fruit)
			level.AmoutFruit1 = level.ListSquareDefault.FindAll(d => d.type == ItemType.fruit1).Count;
		level.save();
		levels.Add(level.Level);
		return GamePlay.currentLevel = level.Level;
	}

	/// <summary>True when the board holds a run of three.</summary>
	protected static bool HasRun()
	{
		for (int row = 0; row < Map.maxRow; row++)
			for (int col = 0; col < Map.maxCol; col++)
				foreach (int[] d in new[] { new[] { 0, 1 }, new[] { 1, 0 } })
				{
					if (row + 2 * d[0] >= Map.maxRow || col + 2 * d[1] >= Map.maxCol)
						continue;
					Item a = Cell(row, col).item, b = Cell(row + d[0], col + d[1]).item, c = Cell(row + 2 * d[0], col + 2 * d[1]).item;
					if (a != null && b != null && c != null && a.type == b.type && b.type == c.type)
						return true;
				}
		return false;
	}
}
