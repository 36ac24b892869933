/*
 * Holds the level being played in static fields. LoadDataFromLocal reads Resources/Levels/(number)
 * as JSON into a LevelDataTemp, keeps that object and copies its fields out. GetMission reads the
 * mission goals from the kept object, so it gives the loaded level's goals only after a load;
 * before one it reads a fresh LevelDataTemp, whose goals are all 0.
 */
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The level being played, read from its file by LoadDataFromLocal.
/// </summary>
public class LevelData
{
	public static GameMode mode;
	public static int MaxItem;
	public static int[] TargetStar;
	public static int LimitMove;
	public static int[] map;
	public static bool isTutorial;
	public static List<ChooseItemObj> ListChooseItem = new List<ChooseItemObj>();
	public static List<SquareItemDefault> ListSquareDefault = new List<SquareItemDefault>();
	public static List<BoosterObj> ListBoosterSelectLevel = new List<BoosterObj>();
	public static List<BoosterObj> ListBoosterPlay = new List<BoosterObj>();
	public static List<SquareTutorialObj> ListSquareTutorial = new List<SquareTutorialObj>();
	static LevelDataTemp level = new LevelDataTemp();

	public static void LoadDataFromLocal(int currentLevel)
	{
		TextAsset file = Resources.Load("Levels/" + currentLevel) as TextAsset;
		// The options include fields because LevelDataTemp keeps its data in public fields, which
		// System.Text.Json otherwise skips.
		level = JsonSerializer.Deserialize<LevelDataTemp>(file.text, LevelDataTemp.json);
		mode = level.mode;
		MaxItem = level.MaxItem;
		TargetStar = level.TargetStar;
		LimitMove = level.LimitMove;
		map = level.map;
		isTutorial = level.isTutorial;
		// The lists are shared, not copied, so changing ListChooseItem also changes the kept
		// level's list.
		ListChooseItem = level.ListChooseItem;
		ListSquareDefault = level.ListSquareDefault;
		ListBoosterSelectLevel = level.ListBoosterSelectLevel;
		ListBoosterPlay = level.ListBoosterPlay;
		ListSquareTutorial = level.ListSquareTutorial;
	}

	/// <summary>
	/// The level's goal for a mission: the target score, or the fruits to bring down.
	/// </summary>
	public static MissionObj GetMission(MissionType type)
	{
		MissionObj mission = new MissionObj();
		if (type == MissionType.Score) {
			mission.amount = level.TargetScore;
		} else if (type == MissionType.Fruit1) {
			mission.amount = level.AmoutFruit1;
		} else if (type == MissionType.Fruit2) {
			mission.amount = level.AmoutFruit2;
		}
		return mission;
	}
}
