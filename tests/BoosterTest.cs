/*
 * Tests the booster bar during play and the board's test mode. Item buttons go through
 * ItemsController's itemButtonHandler and board cells through OnPress. The chosen booster is read
 * from DataGame.currentItemOnPlay and the board from Map.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Boosters during play, and the test mode.</summary>
public class BoosterTest : GameTest
{
	/// <summary>
	/// Passes the named button's GameObject as the handler's argument.
	/// </summary>
	static void Button(string name) { Find("ItemsController").SendMessage("itemButtonHandler", Find(name)); }

	[Fact]
	public void ABoosterNotInTheStoreOpensTheBuyPopupOneThatIsPicksItAndTheDestroyBoosterClearsThePressedItem()
	{
		// PlayGame is loaded without a frame, so arrBoosterTest is set before any frame runs;
		// after two seconds exactly one booster, ItemAddMove, is on the bar.
		Scenes.editor = false;
		Engine.Load("PlayGame");
		Find("ItemsController").GetComponent<ItemsController>().arrBoosterTest = new List<BoosterObj> { new BoosterObj { type = Booster.ItemAddMove } };
		Run(2);
		Assert.Equal(Booster.ItemAddMove, Object.FindObjectsOfType<BoosterPrefab>().Single().booster);
		// The player owns no ItemAddMove, so pressing it opens BuyBooster on layer 2 and picks
		// nothing.
		Button("Item_1");
		Assert.Equal("showPopup", Find("BuyBooster").GetComponent<Animator>().state);
		Assert.Equal(2, ControllerUI.CurrentLayer);
		Assert.Equal(Booster.No, DataGame.currentItemOnPlay);

		// Once the store holds one ItemSwitch, pressing the same button picks that booster.
		DataGame.Instance.Store.Items.Add(new StoreObj.ItemObj { ID = (int)Booster.ItemSwitch, Amount = 1 });
		Button("Item_1");
		Assert.Equal(Booster.ItemSwitch, DataGame.currentItemOnPlay);
		Button("Item_2");
		Assert.True(GamePlay.Instance.BoosterItemDestroy);
		// With destroy armed, the press empties the cell and clears the pick; two seconds later
		// the cell is filled again and the move count reads 20.
		Press("Item5-5");
		Assert.Null(Cell(5, 5).item);
		Assert.Equal(Booster.No, DataGame.currentItemOnPlay);
		Run(2);
		Assert.NotNull(Cell(5, 5).item);
		Assert.Equal("20", Text("MoveNumber"));
	}

	[Fact]
	public void TheDestroyBoosterClearsTheBlockerOfAnEmptyCellAndTheTestModeTakesItsType()
	{
		// Three rows, so the middle one is board row 2, and its column 2 is a TT square with no
		// item.
		Level(GameMode.Score_BlockTarget, 5, 1000, "r. g. b.", "b. TT r.", "r. g. b.");
		Load("PlayGame");
		Run(2);
		// In test mode a cell press selects that square and sets the combo box to the square's
		// type.
		GamePlay.Instance.Test = true;
		Press("Square2-2");
		Assert.Same(Find("Square2-2").GetComponent<SquareObject>(), GamePlay.Instance.SquareChange);
		Assert.Equal((int)SquareType.tree, GamePlay.Instance.comboBoxControlSquareType.SelectedItemIndex);

		// Destroy is armed directly; pressing the empty TT cell turns it normal, and it then
		// fills.
		DataGame.currentItemOnPlay = Booster.ItemDestroy;
		Press("Square2-2");
		Assert.Equal(SquareType.normal, Cell(2, 2).type);
		Run(2);
		Assert.NotNull(Cell(2, 2).item);
	}
}
