/*
 * Checks that a fruit level puts fruit on the board, and that fruit landing on a drop cell counts
 * toward the goal and wins the level.
 */
using System.Linq;
using Xunit;

/// <summary>Fruit levels.</summary>
public class FruitTest : GameTest
{
	[Fact]
	public void FruitComesInFromTheLevelAndFruitOnADropCellCountsUntilTheLevelIsWon()
	{
		GamePlay.currentLevel = 3;
		Load("PlayGame");
		Run(2);
		Assert.Equal(2, Map.Instance.squares.Count(s => s.item != null && s.item.type == ItemType.fruit1 && s.row > 6));

		Level(GameMode.Fall_Fruit, 5, 0, "r. g. b. o. r.", "b. 1. r. g. b.", "y.v o.v y.v y.v b.v");
		Load("PlayGame");
		Run(2);
		// After swapping columns 1 and 2, row 1 has yellow in columns 2 to 4; the run clears and
		// lets the fruit drop onto a drop cell.
		Swap(1, 1, 1, 2, 8);
		Assert.Equal(1, MissionManager.Instance.count[(int)MissionType.Fruit1]);
		Assert.DoesNotContain(Map.Instance.squares, s => s.item != null && s.item.type == ItemType.fruit1);
		Assert.NotNull(Find("Win"));
	}
}
