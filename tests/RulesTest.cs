/*
 * Checks board rules one at a time on tiny levels: which rows make a scoring run, falling and
 * refill, the hint and the reshuffle, the flags of each cell type, and save and load of level and
 * player files. Boards list the top row first, so the last string is row 1. Scores are read from
 * the mission counter.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: runs, gravity and refill, hints, cells, level and player files.</summary>
public class RulesTest : GameTest
{
	/// <summary>
	/// The tested row sits at the bottom under rows with no run. A lone three-run scores 600, and
	/// so does three blues at the end of a ten-cell row. Each zero case has a token other than a
	/// plain colour in the line, while the blue ending in L still counts.
	/// </summary>
	[Theory]
	[InlineData("b. b. b. r.", 600)]
	[InlineData("1. 1. 1. r.", 0)]
	[InlineData("b. b5 b. r.", 0)]
	[InlineData("b. TT b. b.", 0)]
	[InlineData("b. b. b.L r.", 600)]
	[InlineData("r. g. y. o. g. r. o. b. b. b.", 600)]
	public void OnlyThreeMatchableItemsInALineMakeARun(string row, int score)
	{
		Level(GameMode.Score, 5, 100000, "r. g. y. o.", "g. o. r. g.", row);
		Load("PlayGame");
		Run(2);
		Assert.Equal(score, MissionManager.Instance.count[(int)MissionType.Score]);
	}

	[Theory]
	[InlineData("b. o. r.", 2, 2, ItemType.orange)]
	[InlineData("b. ## r.", 2, 1, ItemType.blue)]
	public void ItemsFallIntoAHoleStraightOrPastABlockerFromTheSideAndTheTopRefills(string row2, int fromRow, int fromCol, ItemType fallen)
	{
		Level(GameMode.Score, 5, 100000, "r. g. y.", row2, "g. r. g.");
		Load("PlayGame");
		Run(2);
		// With o at (2,2) the orange drops straight down. With ## there, the blue at (2,1) comes
		// in from the side instead. Assert.Same shows it is the same object that moved.
		Item item = Cell(fromRow, fromCol).item;
		Cell(1, 2).item.Destroy();
		// Destroying the bottom middle item opens the hole, and the coroutine is started by hand
		// so the fall can be checked after 0.1.
		Map.Instance.StartCoroutine(Map.Instance.MoveItemReGenItem());
		Run(0.1f);
		Assert.Same(item, Cell(1, 2).item);
		Assert.Equal(fallen, item.type);
		Assert.True(Map.Instance.squares.TrueForAll(s => !s.CanMoveItemIn()));
	}

	[Fact]
	public void TheHintShowsAMoveAndABoardWithNoMoveIsReshuffled()
	{
		Level(GameMode.Score, 5, 100000, "r. g. r.", "g. r. g.");
		Load("PlayGame");
		Run(2);
		// On this 2 by 3 board a swap can make a run, so four hint items are reported and input
		// stays open.
		GamePlay.Instance.FindHintItems();
		Assert.Equal(4, GamePlay.Instance.hintItems.Count);
		Assert.False(GamePlay.Instance.isBlockedInput);

		Level(GameMode.Score, 5, 100000, "r. g.", "g. r.");
		Load("PlayGame");
		Run(2);
		Item old = Cell(1, 1).item;
		// No swap on the 2 by 2 board makes a run, so the hint search puts a new object at (1,1)
		// and input is left blocked.
		GamePlay.Instance.FindHintItems();
		Run(2);
		Assert.NotSame(old, Cell(1, 1).item);
		Assert.True(GamePlay.Instance.isBlockedInput);
	}

	[Theory]
	[InlineData(SquareType.normal, true, false, true, true, false)]
	[InlineData(SquareType.normal_drop_fruit, true, false, true, true, false)]
	[InlineData(SquareType.buckle, true, false, false, true, false)]
	[InlineData(SquareType.empty, false, false, true, false, false)]
	[InlineData(SquareType.empty_no_through, false, false, false, false, false)]
	[InlineData(SquareType.tree, false, false, false, false, true)]
	[InlineData(SquareType.gato2, false, false, false, false, true)]
	public void EachCellTypeHasItsMovementAndEatingRules(SquareType type, bool itemIn, bool itemOut, bool through, bool eat, bool blocker)
	{
		// In every case the added 200 shows up as jelly2, and getSquareSave returns the combined
		// code. CanMoveItemOut is false for each type listed.
		Square square = new Square(1, 1, (int)type + 200);
		Assert.Equal(SquareJellyType.jelly2, square.jellyType);
		Assert.Equal((int)type + 200, square.getSquareSave());
		Assert.Equal(itemIn, square.CanMoveItemIn());
		Assert.Equal(itemOut, square.CanMoveItemOut());
		Assert.Equal(through, square.CanMoveItemThrough());
		Assert.Equal(eat, square.CanEatSquare());
		Assert.Equal(blocker, square.CheckSquareBock());
	}

	[Fact]
	public void ASavedLevelLoadsBackUnchanged()
	{
		LevelDataTemp level = new LevelDataTemp();
		level.Level = 990;
		levels.Add(990);
		level.mode = GameMode.Fall_Fruit;
		level.MaxItem = 4;
		level.LimitMove = 12;
		level.TargetStar = new int[] { 1, 2, 3, 4, 5, 6, 7 };
		level.AmoutFruit1 = 2;
		level.AmoutFruit2 = 3;
		level.TargetScore = 900;
		level.map[60] = 306;
		level.isTutorial = true;
		level.ListChooseItem.Add(new ChooseItemObj(ItemType.fruit2, 3));
		level.ListSquareDefault.Add(new SquareItemDefault(5, 5, ItemType.green, ComboType.fish));
		level.ListBoosterSelectLevel.Add(new BoosterObj { type = Booster.ItemFish });
		level.ListBoosterPlay.Add(new BoosterObj { type = Booster.ItemAddMove });
		level.ListSquareTutorial.Add(new SquareTutorialObj(4, 6));
		level.save();

		LevelData.LoadDataFromLocal(990);
		Assert.Equal(GameMode.Fall_Fruit, LevelData.mode);
		Assert.Equal(4, LevelData.MaxItem);
		Assert.Equal(12, LevelData.LimitMove);
		Assert.Equal(level.TargetStar, LevelData.TargetStar);
		Assert.Equal(level.map, LevelData.map);
		Assert.True(LevelData.isTutorial);
		// TargetScore and the two fruit amounts come back as the Score, Fruit1 and Fruit2 mission
		// amounts.
		Assert.Equal(new[] { 900, 2, 3 }, new[] { MissionType.Score, MissionType.Fruit1, MissionType.Fruit2 }.Select(t => LevelData.GetMission(t).amount));
		Assert.Equal(3, LevelData.ListChooseItem.Single(c => c.type == ItemType.fruit2).amount);
		SquareItemDefault item = LevelData.ListSquareDefault.Single();
		Assert.Equal(new object[] { 5, 5, ItemType.green, ComboType.fish }, new object[] { item.row, item.col, item.type, item.combo });
		Assert.Equal(Booster.ItemFish, LevelData.ListBoosterSelectLevel.Single().type);
		Assert.Equal(Booster.ItemAddMove, LevelData.ListBoosterPlay.Single().type);
		Assert.Equal(6, LevelData.ListSquareTutorial.Single().col);

		GamePlay.currentLevel = 990;
		Load("PlayGame");
		// In play the level shows four item kinds, as MaxItem says, and the green of the preset
		// square is one of them.
		Assert.Equal(4, Map.Instance.listItemShow.Count);
		Assert.Contains(ItemType.green, Map.Instance.listItemShow);
	}

	[Fact]
	public void ANewPlayerStartsAtLevelOneWithFiveLivesAndWhatIsSavedComesBack()
	{
		// A new player has LevelMax 1, five hearts, and level text entries that start with levels
		// 1, 2 and 3.
		Assert.Equal(1, DataGame.Instance.LevelMax);
		Assert.Equal(5, DataGame.Instance.Heart.Amount);
		Assert.Equal("", DataGame.Instance.Heart.Time);
		Assert.Equal(new[] { 1, 2, 3 }, DataGame.Instance.LevelsTxt.Select(l => l.Level).OrderBy(l => l).Take(3));

		DataGame.Instance.LevelMax = 7;
		DataGame.Instance.Star.Add(new StarObj { Level = 6, Amount = 2 });
		DataGame.Instance.Store.Gold = 30;
		DataGame.Instance.Store.Items.Add(new StoreObj.ItemObj { ID = 5, Amount = 2 });
		DataGame.Instance.Heart.Amount = 3;
		DataGame.Instance.SaveDataLocal();
		DataGame saved = DataGame.LoadDataLocal();
		Assert.Equal(7, saved.LevelMax);
		Assert.Equal(2, saved.Star.Single(s => s.Level == 6).Amount);
		Assert.Equal(30, saved.Store.Gold);
		Assert.Equal(2, saved.Store.Items.Single(i => i.ID == 5).Amount);
		Assert.Equal(3, saved.Heart.Amount);
	}
}
