using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A piece on the board, shown by its own object under "MapItem" with a sprite named after its type and
/// special (SpriteName). An item that goes while special fires its special: a four clears its row or
/// column, an x the cells around it, a five every item of its type, and a fish flies to an item and
/// clears it.
/// </summary>
public class Item {
	public ItemType type;
	public ComboType typeCombo;
	public GameObject itemObject;
	public Square staySquare;
	public int row;
	public int col;
	bool destroyed;

	public Item (ItemType type, int row, int col) {
		this.type = type;
		this.row = row;
		this.col = col;
		itemObject = Square.NewObject("Item", GameObject.Find("MapItem").transform, "");
		itemObject.AddComponent<Collider>();
		itemObject.AddComponent<ItemObject>().itemScript = this;
	}

	public static string SpriteName (ItemType type, ComboType combo) {
		return combo == ComboType.normal ? type.ToString() : type + "_" + combo;
	}

	public void ChangeImg () {
		if (itemObject != null) {
			itemObject.GetComponent<UISprite>().spriteName = SpriteName(type, typeCombo);
		}
	}

	public void ChangeImgNormal () {
		ChangeImgCombineFour(ComboType.normal);
	}

	public void ChangeImgCombineFish () {
		ChangeImgCombineFour(ComboType.fish);
	}

	public void ChangeImgCombineX () {
		ChangeImgCombineFour(ComboType.x);
	}

	public void ChangeImgCombineFive () {
		ChangeImgCombineFour(ComboType.five);
	}

	/// <summary>
	/// Turns the item into the given special (any ComboType) and shows it.
	/// </summary>
	public void ChangeImgCombineFour (ComboType type) {
		typeCombo = type;
		ChangeImg();
	}

	public void SetPosition (Vector3 pos) {
		itemObject.transform.localPosition = pos;
	}

	/// <summary>
	/// Puts the item on the square and moves it there.
	/// </summary>
	public void DropIn (Square square) {
		square.item = this;
		staySquare = square;
		row = square.row;
		col = square.col;
		itemObject.name = "Item" + row + "-" + col;
		iTween.MoveTo(itemObject, square.squareObject.transform.position, 0.2f);
	}

	/// <summary>
	/// Takes the place of an item that goes without firing (a reshuffle).
	/// </summary>
	public void Replace (Item old) {
		old.destroyed = true;
		Object.Destroy(old.itemObject);
		DropIn(old.staySquare);
	}

	/// <summary>
	/// Swaps this item and its neighbour: a move, or the move taken back.
	/// </summary>
	public void RestoreMoveItem (Item neighbor) {
		Square square = staySquare;
		DropIn(neighbor.staySquare);
		neighbor.DropIn(square);
	}

	/// <summary>
	/// Takes the item off its square and out of the scene, and fires its special.
	/// </summary>
	public void Destroy () {
		if (destroyed) {
			return;
		}
		destroyed = true;
		Square square = staySquare;
		if (square != null) {
			square.ClearItem(this);
			DestroySquareNeighbor(square);
			Map.Instance.StartCoroutine(Square.EatSquares(square.GetReach(typeCombo), this));
		}
		if (typeCombo == ComboType.fish) {
			Map.Instance.StartCoroutine(CombineFish(ComboType.normal));
			return;
		}
		if (typeCombo == ComboType.five) {
			Map.Instance.StartCoroutine(EatFiveItem(getItemsEqua(this, false), this));
		}
		Object.Destroy(itemObject);
	}

	/// <summary>
	/// Hits the blockers beside the square.
	/// </summary>
	public void DestroySquareNeighbor (Square square) {
		foreach (Square near in square.GetSquaresAround(1, 1)) {
			if ((near.row == square.row || near.col == square.col) && near.CheckSquareBock()) {
				near.DestroyBlock();
			}
		}
	}

	/// <summary>
	/// Fruits, uneatable items and specials keep their place in a reshuffle.
	/// </summary>
	public bool ItemNoRegen () {
		return typeCombo != ComboType.normal || !ItemCanEat();
	}

	/// <summary>
	/// True for an item that runs can take: one of the six colours.
	/// </summary>
	public bool ItemCanEat () {
		return (int)type < 6;
	}

	/// <summary>
	/// The other items on the board of item's type, or all of them when item is null; withItem keeps
	/// item itself in the list.
	/// </summary>
	public List<Item> getItemsEqua (Item item, bool withItem) {
		List<Item> items = new List<Item>();
		foreach (Square square in Map.Instance.squares) {
			Item other = square.item;
			if (other != null && other != this && (item == null || other.type == item.type) && (withItem || other != item)) {
				items.Add(other);
			}
		}
		return items;
	}

	/// <summary>
	/// A five's clear: the items, then item.
	/// </summary>
	public IEnumerator EatFiveItem (List<Item> items, Item item) {
		Map.Instance.stackRegen++;
		yield return new WaitForSeconds(0.3f);
		foreach (Item other in items) {
			other.Destroy();
		}
		item.Destroy();
		Square.EndRegen();
	}

	/// <summary>
	/// A five swapped with a special or a plain item: every item of the list becomes that special and
	/// goes, then the five and this item.
	/// </summary>
	public IEnumerator SuperFive (List<Item> items, ComboType type) {
		Map.Instance.stackRegen++;
		Item five = GamePlay.Instance.itemMove1.typeCombo == ComboType.five ? GamePlay.Instance.itemMove1 : GamePlay.Instance.itemMove2;
		foreach (Item other in items) {
			other.ChangeImgCombineFour(type);
		}
		yield return new WaitForSeconds(0.3f);
		foreach (Item other in items) {
			other.Destroy();
		}
		five.typeCombo = ComboType.normal;
		five.Destroy();
		Destroy();
		Square.EndRegen();
	}

	/// <summary>
	/// The fish, already off its square, flies to an item, which goes as the given special.
	/// </summary>
	public IEnumerator CombineFish (ComboType type) {
		destroyed = true;
		Map.Instance.stackRegen++;
		Item target = FishTarget();
		if (target != null) {
			iTween.MoveTo(itemObject, target.itemObject.transform.position, 0.4f);
			yield return new WaitForSeconds(0.4f);
			target.ChangeImgCombineFour(type);
			target.Destroy();
		}
		Object.Destroy(itemObject);
		Square.EndRegen();
	}

	/// <summary>
	/// A fish in a new run stays (as the new special) and sends a fish off all the same.
	/// </summary>
	public IEnumerator CombineFishButThis (ComboType type) {
		Map.Instance.stackRegen++;
		yield return new WaitForSeconds(0.4f);
		Item target = FishTarget();
		if (target != null) {
			target.ChangeImgCombineFour(type);
			target.Destroy();
		}
		Square.EndRegen();
	}

	Item FishTarget () {
		List<Item> items = getItemsEqua(null, false).FindAll(other => other.ItemCanEat() && other.typeCombo == ComboType.normal);
		return items.Count == 0 ? null : items[Random.Range(0, items.Count)];
	}

	public void CreateSparkle (string name) {
		GameObject sparkle = Square.NewObject(name, itemObject.transform.parent, name);
		sparkle.transform.localPosition = itemObject.transform.localPosition;
		Object.Destroy(sparkle, 1f);
	}
}
