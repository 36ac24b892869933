using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One cell of the board, made from a level map number: the SquareType plus 100 for each jelly level
/// (getSquareSave gives that number back). Higher rows are above; items fall toward row 0.
/// </summary>
public class Square {
	public static int SQUARE_WIDTH = 60;

	public int row;
	public int col;
	public SquareType type;
	public SquareJellyType jellyType;
	public Item item;
	public GameObject squareObject;
	public bool isItemDefault;
	public ItemType ItemDefault;
	public ComboType ItemComboDefault;
	public float PositionX;
	public float PositionY;
	public float PositionZ;
	Transform parent;

	public Square (int row, int col, int type) {
		this.row = row;
		this.col = col;
		this.type = (SquareType)(type % 100);
		jellyType = (SquareJellyType)(type / 100);
	}

	public int getSquareSave () {
		return (int)type + 100 * (int)jellyType;
	}

	public void SetParent (Transform parent) {
		this.parent = parent;
	}

	/// <summary>
	/// Builds the cell's object with its jelly, and in the editor its default item. In play the cells off
	/// the board (types 0 and 1) get none; the editor gives every cell one, so that it can be painted.
	/// </summary>
	public void LoadObjects (bool isEditor) {
		PositionX = Map.MAP_START_X + col * SQUARE_WIDTH;
		PositionY = Map.MAP_START_Y + row * SQUARE_WIDTH;
		if (!isEditor && (int)type <= 1) {
			return;
		}
		squareObject = NewObject("Square" + row + "-" + col, parent, type.ToString());
		squareObject.transform.localPosition = new Vector3(PositionX, PositionY, PositionZ);
		squareObject.AddComponent<Collider>();
		squareObject.AddComponent<SquareObject>().squareScript = this;
		if (jellyType > SquareJellyType.No) {
			NewObject("jelly", squareObject.transform, jellyType.ToString());
		}
		if (isEditor && isItemDefault) {
			NewObject("item", squareObject.transform, Item.SpriteName(ItemDefault, ItemComboDefault));
		}
	}

	/// <summary>
	/// A new object under parent that shows a sprite.
	/// </summary>
	public static GameObject NewObject (string name, Transform parent, string sprite) {
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent;
		obj.transform.localScale = new Vector3(1, 1, 1);
		obj.transform.localPosition = new Vector3(0, 0, 0);
		obj.AddComponent<UISprite>().spriteName = sprite;
		return obj;
	}

	/// <summary>
	/// Removes the cell's object, and its item unless keepItem.
	/// </summary>
	public void RemoveAllObjects (bool keepItem) {
		if (squareObject != null) {
			Object.Destroy(squareObject);
			squareObject = null;
		}
		if (!keepItem && item != null) {
			Object.Destroy(item.itemObject);
			item = null;
		}
	}

	void Reload () {
		RemoveAllObjects(true);
		LoadObjects(false);
	}

	public void ChangeBackGround () {
		if (squareObject != null) {
			squareObject.GetComponent<UISprite>().spriteName = type.ToString();
		}
	}

	bool HoldsItems () {
		return type == SquareType.normal || type == SquareType.normal_drop_fruit;
	}

	/// <summary>
	/// An empty playable cell, or an empty lock, takes a falling item.
	/// </summary>
	public bool CanMoveItemIn () {
		return (HoldsItems() || type == SquareType.buckle) && item == null;
	}

	/// <summary>
	/// A locked (buckle) item stays where it is.
	/// </summary>
	public bool CanMoveItemOut () {
		return HoldsItems() && item != null;
	}

	/// <summary>
	/// Items fall through playable cells and the holes off the board; blockers and locks stop them.
	/// </summary>
	public bool CanMoveItemThrough () {
		return HoldsItems() || (int)type <= 1;
	}

	public bool CanEatSquare () {
		return HoldsItems() || type == SquareType.buckle;
	}

	public bool CanEatItems () {
		return CanEatSquare() && item != null;
	}

	/// <summary>
	/// True for a blocker that a clear beside it hits: a tree, or a cat (gato2 takes two hits).
	/// </summary>
	public bool CheckSquareBock () {
		return type == SquareType.tree || type == SquareType.gato || type == SquareType.gato2;
	}

	/// <summary>
	/// One hit on a blocker: gato2 becomes gato, the others a playable cell.
	/// </summary>
	public void DestroyBlock () {
		type = type == SquareType.gato2 ? SquareType.gato : SquareType.normal;
		Reload();
	}

	/// <summary>
	/// The item under a clear leaves the cell: the jelly goes down a level and a lock opens.
	/// </summary>
	public void ClearItem (Item cleared) {
		if (item == cleared) {
			item = null;
		}
		if (jellyType == SquareJellyType.No && type != SquareType.buckle) {
			return;
		}
		if (jellyType > SquareJellyType.No) {
			jellyType--;
		}
		if (type == SquareType.buckle) {
			type = SquareType.normal;
		}
		Reload();
	}

	/// <summary>
	/// The destroy booster on an empty cell clears its blocker for good, and the cell fills.
	/// </summary>
	public void DestroyBooster () {
		if (CheckSquareBock()) {
			DataGame.currentItemOnPlay = Booster.No;
			type = SquareType.normal;
			Reload();
			Map.Instance.StartCoroutine(Map.Instance.MoveItemReGenItem(0.2f));
		}
	}

	/// <summary>
	/// The squares at most rows up or down and cols left or right of this one.
	/// </summary>
	public List<Square> GetSquaresAround (int rows, int cols) {
		List<Square> list = new List<Square>();
		for (int r = Mathf.Max(0, row - rows); r <= Mathf.Min(Map.maxRow - 1, row + rows); r++) {
			for (int c = Mathf.Max(0, col - cols); c <= Mathf.Min(Map.maxCol - 1, col + cols); c++) {
				list.Add(Map.Instance.GetSquare(r, c));
			}
		}
		return list;
	}

	/// <summary>
	/// The four-four super combine: clears this row and this column.
	/// </summary>
	public IEnumerator EatFourAndFour () {
		List<Square> list = GetSquaresAround(0, Map.maxCol);
		list.AddRange(GetSquaresAround(Map.maxRow, 0));
		return EatSquares(list, null);
	}

	/// <summary>
	/// The four-x super combine: clears three rows and three columns.
	/// </summary>
	public IEnumerator EatComboXAndFour () {
		List<Square> list = GetSquaresAround(1, Map.maxCol);
		list.AddRange(GetSquaresAround(Map.maxRow, 1));
		return EatSquares(list, null);
	}

	/// <summary>
	/// What a special on this square clears: a four its row or column, an x the squares around it; none
	/// for the others.
	/// </summary>
	public List<Square> GetReach (ComboType type) {
		if (type == ComboType.four_horizontal) {
			return GetSquaresAround(0, Map.maxCol);
		}
		if (type == ComboType.four_vertical) {
			return GetSquaresAround(Map.maxRow, 0);
		}
		if (type == ComboType.x) {
			return GetSquaresAround(1, 1);
		}
		return new List<Square>();
	}

	/// <summary>
	/// A four in a new run fires its line and stays (as the new special); a plain item fires nothing.
	/// </summary>
	public IEnumerator EatFourItemButThis (ComboType type) {
		return EatSquares(GetReach(type), item);
	}

	public IEnumerator EatComboXButThis () {
		return EatSquares(GetReach(ComboType.x), item);
	}

	/// <summary>
	/// The x-x super combine's reach: five by five around this square.
	/// </summary>
	public List<Square> GetNeighborsSuperComboX () {
		return GetSquaresAround(2, 2);
	}

	/// <summary>
	/// Clears the items on the squares, all but one, then refills the board once every clear under way
	/// has ended (Map.stackRegen).
	/// </summary>
	public static IEnumerator EatSquares (List<Square> list, Item but) {
		if (list.Count == 0) {
			yield break;
		}
		Map.Instance.stackRegen++;
		foreach (Square square in list) {
			if (square.item != null && square.item != but) {
				square.item.Destroy();
			}
		}
		yield return new WaitForSeconds(0.2f);
		EndRegen();
	}

	public static void EndRegen () {
		Map.Instance.stackRegen--;
		if (Map.Instance.stackRegen == 0) {
			Map.Instance.StartCoroutine(Map.Instance.MoveItemReGenItem(0.1f));
		}
	}
}
