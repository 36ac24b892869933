/*
 * Plays whole games in the PlayGame scene through Load, Run and Swap, then checks the move and
 * score labels, the board and the saved player data. The shared Board lists its top row first, so
 * row 1 is its last string. Swapping cells (1,2) and (2,2) turns that bottom row into three blues
 * between a green and an orange.
 */
using UnityEngine;
using Xunit;

/// <summary>Playing a level.</summary>
public class PlayTest : GameTest
{
	static readonly string[] Board = { "r. g. b. r. g.", "g. b. r. g. o.", "g. r. b. b. o." };

	[Fact]
	public void ALevelLoadsFullWithNoRunAndASwapThatMakesARunClearsScoresAndRefills()
	{
		Load("PlayGame");
		Run(2);
		Assert.True(Map.Instance.squares.TrueForAll(s => !s.CanMoveItemIn()));
		Assert.False(HasRun());
		Assert.Equal("20", Text("MoveNumber"));

		Level(GameMode.Score, 5, 5000, Board);
		Load("PlayGame");
		Run(2);
		// After only 0.4 the run is still clearing: input is blocked and the blue at (1,3) is
		// gone. Once it settles, 5 moves become 4 and the score reads 600.
		Swap(1, 2, 2, 2, 0.4f);
		Assert.True(GamePlay.Instance.isBlockedInput);
		Assert.Null(Cell(1, 3).item);
		Run(3);
		Assert.Equal("4", Text("MoveNumber"));
		Assert.Equal("600", Text("ScoreNumber"));
		Assert.True(Map.Instance.squares.TrueForAll(s => !s.CanMoveItemIn()));
		Assert.False(GamePlay.Instance.isBlockedInput);
	}

	[Fact]
	public void ASwapThatMakesNoRunSwapsBackAndUsesNoMove()
	{
		Level(GameMode.Score, 5, 5000, Board);
		Load("PlayGame");
		Run(2);
		// Swapping the red and green of the top row makes no run, so the green shows at (3,4)
		// briefly and then both go back.
		Swap(3, 4, 3, 5, 0.2f);
		Assert.Equal(ItemType.green, Cell(3, 4).item.type);
		Run(2);
		Assert.Equal(ItemType.red, Cell(3, 4).item.type);
		Assert.Equal(ItemType.green, Cell(3, 5).item.type);
		Assert.Equal("5", Text("MoveNumber"));
	}

	[Fact]
	public void MeetingTheMissionWithMovesLeftGivesTheBonusThenTheWinAndSavesIt()
	{
		int level = Level(GameMode.Score, 3, 600, Board);
		Load("PlayGame");
		Run(2);
		// With a target of 600 and 3 moves, the single run meets the mission with moves to spare,
		// and the move label ends at 0.
		Swap(1, 2, 2, 2, 8);
		Assert.Contains("win ......... 1", log.ToString());
		Assert.NotNull(Find("Win"));
		Assert.Equal("0", Text("MoveNumber"));
		DataGame saved = DataGame.LoadDataLocal();
		Assert.Equal(level + 1, saved.LevelMax);
		Assert.True(saved.Star.Find(s => s.Level == level).Amount >= 1);
	}

	[Fact]
	public void MovesUsedUpWithTheMissionUnmetLose()
	{
		Level(GameMode.Score, 1, 100000, Board);
		Load("PlayGame");
		Run(2);
		// The only move makes too small a score for the target, so the Lose screen appears and the
		// Win screen does not.
		Swap(1, 2, 2, 2);
		Assert.NotNull(Find("Lose"));
		Assert.Null(Find("Win"));
	}
}
