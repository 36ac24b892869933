using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// A level in the shape of its file, Resources/Levels/(Level).json. The map editor edits one and saves
/// it; LevelData reads the files back. TargetStar holds the three star scores, then the square, jelly,
/// fruit and lock counts.
/// </summary>
public class LevelDataTemp
{
	public static JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };

	public GameMode mode;
	public int MaxItem = 6;
	public int[] TargetStar = new int[7];
	public int LimitMove = 1;
	public int AmoutFruit1;
	public int AmoutFruit2;
	public int TargetScore;
	public int Level;
	public int[] map = new int[Map.maxRow * Map.maxCol];
	public bool isTutorial;
	public List<ChooseItemObj> ListChooseItem = new List<ChooseItemObj>();
	public List<SquareItemDefault> ListSquareDefault = new List<SquareItemDefault>();
	public List<BoosterObj> ListBoosterSelectLevel = new List<BoosterObj>();
	public List<BoosterObj> ListBoosterPlay = new List<BoosterObj>();
	public List<SquareTutorialObj> ListSquareTutorial = new List<SquareTutorialObj>();

	public void save()
	{
		File.WriteAllText(Path.Combine(Application.dataPath, "Resources", "Levels", Level + ".json"), JsonSerializer.Serialize(this, json));
		Debug.Log("Saved level " + Level);
	}
}
