/*
 * Makes short swaps that set off specials, then checks the cells left behind, the logged
 * super-combine branch, damage to cells and level-start boosters. Most boards have four rows with
 * Top first. Swaps between (1,3) and (2,3), or between (2,2) and (2,3), bring the chosen pieces
 * together.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Specials, super combines and level-start boosters.</summary>
public class SpecialsTest : GameTest
{
	const string Top = "r. g. b. o. r.";

	[Theory]
	[InlineData("r. g. y. o. r.", "b. o. r. g. b.", "r. g. y. o. r.", "y. y. o. y. b.", 1, 3, ComboType.four_horizontal)]
	[InlineData("r. g. y. o. r.", "b. o. r. g. b.", "r. g. y. o. r.", "y. y. o. y. y.", 1, 3, ComboType.five)]
	[InlineData("r. g. y. o. r.", "b. o. y. g. b.", "y. y. o. b. r.", "b. o. y. g. b.", 2, 3, ComboType.x)]
	public void RunsOfFourAndFiveAndCrossingRunsLeaveASpecialWhereTheSwapWent(string row4, string row3, string row2, string row1, int row, int col, ComboType special)
	{
		// The swap makes a bottom four or five of yellows, or in the last case a yellow row and a
		// yellow column that cross at (2,3). The special is left at that cell.
		Level(GameMode.Score, 5, 100000, row4, row3, row2, row1);
		Load("PlayGame");
		Run(2);
		Swap(1, 3, 2, 3, 0.4f);
		Assert.Equal(special, Cell(row, col).item.typeCombo);
		Assert.Equal(ItemType.yellow, Cell(row, col).item.type);
	}

	[Theory]
	[InlineData("y- y. o. b. r.", "2,1 2,2 2,3 2,4 2,5")]
	[InlineData("yx y. o. b. r.", "1,1 1,2 2,1 2,2 3,1 3,2")]
	public void ASpecialInARunFiresOnItsReach(string row2, string cleared)
	{
		Level(GameMode.Score, 5, 100000, Top, "b. o. r. g. b.", row2, "b. o. y. g. b.");
		Load("PlayGame");
		Run(2);
		// The yellow run in row 2 includes the special in its first cell. For y- it clears all of
		// row 2, and for yx the first two columns of rows 1 to 3.
		Swap(1, 3, 2, 3, 0.36f);
		foreach (string cell in cleared.Split(' '))
			Assert.Null(Cell(cell[0] - '0', cell[2] - '0').item);
	}

	[Fact]
	public void AFourSwappedIntoANewRunFiresItsLineAndStaysAndTheBoardRefills()
	{
		Level(GameMode.Score, 5, 100000, Top, "b. o. r. g. b.", "r. g. y- o. r.", "y. y. o. y. b.");
		Load("PlayGame");
		Run(2);
		// The bottom run y y y- y holds a line special that empties (1,5), and the four itself
		// leaves a new four_horizontal at (1,3).
		Swap(1, 3, 2, 3, 0.36f);
		Assert.Null(Cell(1, 5).item);
		Assert.Equal(ComboType.four_horizontal, Cell(1, 3).item.typeCombo);
		Run(3);
		Assert.True(Map.Instance.squares.TrueForAll(s => !s.CanMoveItemIn()));
	}

	[Fact]
	public void AFiveSwappedWithAnItemClearsEveryItemOfItsColour()
	{
		Level(GameMode.Score, 5, 100000, Top, "b. o. r. g. b.", "r. p5 g. o. r.", "b. o. r. g. b.");
		Load("PlayGame");
		Run(2);
		Swap(2, 2, 2, 3, 0.58f);
		Assert.DoesNotContain(Map.Instance.squares, s => s.item != null && s.item.type == ItemType.green);
		Assert.Contains(Map.Instance.squares, s => s.item != null && s.item.type == ItemType.orange);
	}

	[Theory]
	[InlineData("p5", "g5", "super 5 - 5", 4)]
	[InlineData("p|", "g|", "super 4 - 4", 4)]
	[InlineData("px", "gx", "super x - x", 4)]
	[InlineData("p5", "gx", "super 5 - x", 4)]
	[InlineData("p5", "g|", "super 5 - 4", 4)]
	[InlineData("p|", "gx", "super 4 - x", 4)]
	[InlineData("p-", "gx", "super 4 - x", 4)]
	[InlineData("p|", "gf", "super 4 - fish", 4)]
	[InlineData("px", "gf", "super x - fish", 4)]
	[InlineData("p5", "gf", "super five - fish", 4)]
	[InlineData("pf", "gf", "super fish - fish", 5)]
	public void EachSuperCombineBranchFiresAndTheBoardRefills(string first, string second, string branch, int movesLeft)
	{
		// Each pair sits side by side in row 2 so one swap joins them. The moves end at 4, except
		// fish with fish, which ends at 5.
		Level(GameMode.Score, 5, 1000000, Top, "b. o. r. g. b.", "r. " + first + " " + second + " o. r.", "b. o. r. g. b.");
		Load("PlayGame");
		Run(2);
		Swap(2, 2, 2, 3, 6);
		Assert.Contains(branch, log.ToString());
		Assert.Equal(movesLeft, LevelData.LimitMove);
		Assert.True(Map.Instance.squares.TrueForAll(s => !s.CanMoveItemIn()));
	}

	[Fact]
	public void ClearsTakeJellyDownOpenLocksAndHitTheBlockersBeside()
	{
		Level(GameMode.Score_BlockTarget, 5, 100000, Top, "b. TT r. c2 b.", "y.1 y. o. y.L r.", "b. o. y. g. b.");
		Load("PlayGame");
		Run(2);
		// The four yellows in row 2 clear the jelly under (2,1). They turn the y.L cell and the TT
		// above the run to normal, and move c2 to gato.
		Swap(1, 3, 2, 3);
		Assert.Equal(SquareJellyType.No, Cell(2, 1).jellyType);
		Assert.Equal(SquareType.normal, Cell(2, 4).type);
		Assert.Equal(SquareType.normal, Cell(3, 2).type);
		Assert.Equal(SquareType.gato, Cell(3, 4).type);
	}

	[Fact]
	public void BoostersPickedBeforeTheLevelTurnItemsIntoSpecials()
	{
		Config.BoosterSelectLevel.AddRange(new[] { Booster.ItemFive, Booster.ItemFish, Booster.ItemFourX });
		Load("PlayGame");
		Run(2);
		// The three boosters leave one five, three fish, one x and one four_horizontal, and the
		// booster list is empty afterwards.
		Func<ComboType, int> count = combo => Map.Instance.squares.Count(s => s.item != null && s.item.typeCombo == combo);
		Assert.Equal(1, count(ComboType.five));
		Assert.Equal(3, count(ComboType.fish));
		Assert.Equal(1, count(ComboType.x));
		Assert.Equal(1, count(ComboType.four_horizontal));
		Assert.Empty(Config.BoosterSelectLevel);
	}
}
