/*
 * Checks small pieces on their own: the character animation, the tap hint and the form layout on
 * SelectLevel, then SmoothRandom, then the Combine class on a loaded board.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The small parts.</summary>
public class SmallPartsTest : GameTest
{
	[Fact]
	public void TheCharacterRunsItsFramesUpAndBackTheTapHintGoesOnAClickAndTheFormFitsTheScreen()
	{
		Load("SelectLevel");
		List<string> frames = new List<string>();
		for (int i = 0; i < 19; i++)
		{
			Run(0.1f);
			frames.Add(Find("Character").GetComponent<UISprite>().spriteName);
		}
		// Sampled every 0.1, the frame number climbs from 2 to 10, comes back down to 1 and starts
		// climbing again.
		Assert.Equal("2 3 4 5 6 7 8 9 10 9 8 7 6 5 4 3 2 1 2", string.Join(" ", frames));

		Engine.Click();
		Engine.Frame();
		Assert.Null(Find("TapHint"));
		// After a click the form is as tall as the screen less 100 and sits 50 higher.
		Assert.Equal(Screen.height - 100, Find("Form").GetComponent<UISprite>().height);
		Assert.Equal(new Vector3(0, 50, 0), Find("Form").transform.localPosition);
	}

	[Fact]
	public void SmoothRandomChangesLittleFromFrameToFrame()
	{
		List<float> values = new List<float>();
		for (int i = 0; i < 200; i++)
		{
			Engine.Frame();
			values.Add(SmoothRandom.GetVector3(50).x);
		}
		Assert.NotEqual(values[0], values[199]);
		for (int i = 1; i < values.Count; i++)
			Assert.True(Math.Abs(values[i] - values[i - 1]) < 0.05f);
		Assert.NotEqual(SmoothRandom.Get(1), SmoothRandom.Get(2));
	}

	[Fact]
	public void ACombineTellsAVerticalFourFromAHorizontalOneAndWhetherItHoldsASpecial()
	{
		Level(GameMode.Score, 5, 1000, "r. g. b.", "b. o. r.", "rx g. b.");
		Load("PlayGame");
		Run(2);
		Combine column = new Combine();
		// Cells (1,1) to (3,1) form a column, and the first holds the special token rx. Cells
		// (3,1) and (3,2) form a row.
		column.AddItems(new List<Item> { Cell(1, 1).item, Cell(2, 1).item, Cell(3, 1).item });
		Combine row = new Combine();
		row.AddItems(new List<Item> { Cell(3, 1).item, Cell(3, 2).item });
		Assert.Equal(ComboType.four_vertical, column.getTypeComboFourItem());
		Assert.Equal(ComboType.four_horizontal, row.getTypeComboFourItem());
		Assert.True(column.isComboInCombine());
		column.RemoveItemInCombines(Cell(1, 1).item);
		Assert.False(column.isComboInCombine());
		// With (1,1) gone, index 0 is (2,1). Destroy therefore clears only (3,1) from the board,
		// and (2,1) keeps its item.
		column.RemoveItemInCombines(0);
		column.Destroy(null);
		Assert.Empty(column.items);
		Assert.Null(Cell(3, 1).item);
		Assert.NotNull(Cell(2, 1).item);
	}
}
