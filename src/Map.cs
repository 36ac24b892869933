/*
 * Builds and runs the match-three board: LoadMap picks the pool of item types, creates one Square
 * per cell of a flat int map, then starts GenItems to fill the board. A swap of two specials goes
 * through SuperCombine. CheckCombine scans rows and columns for runs of three or more and hands
 * them to RemoveCombines, which scores and destroys them and then starts MoveItemReGenItem. That
 * coroutine drops items down, spawns new ones at the top of each column and restarts itself while
 * anything moved; once the board settles it calls CheckCombine again, so cascades repeat until no
 * run is left. The shared fields bStart, bCombo, bLastBonus, mapReGen and stackRegen, reached
 * through the static Instance, link these phases.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Map : MonoBehaviour {
	/// <summary>
	/// Set in Awake. Coroutines here and SuperCombine call through it, so they all act on whichever
	/// Map woke last.
	/// </summary>
	public static Map Instance;

	[System.Serializable]
	public class ScoreColorObj{
		public ItemType type;
		public Color color;
	}

	/// <summary>
	/// The board is 11 by 11 cells. map and squares are both row-major, so cell (row, col) is at
	/// index row*maxCol+col.
	/// </summary>
	public static int maxCol = 11;
	public static int maxRow = 11;
	/// <summary>
	/// Written by setStartXY from the bounding box of the occupied cells.
	/// </summary>
	public static int MAP_START_X;
	public static int MAP_START_Y = 10000;
	/// <summary>
	/// Counts fall-fruit checks in flight. Each CheckFallFruit raises it on entry and lowers it
	/// after its wait, and a refill starts only when it is back to zero. Two overlapping checks
	/// therefore start a single refill.
	/// </summary>
	public int stackRegen;
	
	/// <summary>
	/// Gate for MoveItemReGenItem. While it is false, that coroutine only sets bCombo and does
	/// nothing else. It is set back to true after RemoveCombines and after a settled refill.
	/// </summary>
	public bool mapReGen = true;

	public int MapMaxRow;
	public int MapMaxCol;

	[HideInInspector]
	public List<Square> squares = new List<Square>();
	/// <summary>
	/// Types that new items may take. LoadMap rebuilds it for each level.
	/// </summary>
	public List<ItemType> listItemShow = new List<ItemType>();
	
	/// <summary>
	/// Square type code for every cell, row-major, read by setStartXY and GenSquare.
	/// </summary>
	private int[] map;

	/// <summary>
	/// End-of-level phase. LoadMap sets 1 (normal play), lastBonus sets 2 (bonus burst), and it
	/// becomes 3 once the burst finds nothing left to clear. CheckCombine, RemoveCombines and
	/// MoveItemReGenItem branch on it.
	/// </summary>
	public int bLastBonus;

	public bool flag_GenFruit = false;
    /// <summary>
    /// False during the first fill, so GenItem picks from its neighbour-safe list. GenItems sets it
    /// true at its end, and every later spawn goes through GenItemTypeAfterCheckNear.
    /// </summary>
    private bool bStart = false;

	private ItemType oldType;
	/// <summary>
	/// Last type returned by GenItemTypeAfterCheckNear. Its re-rolls use it to avoid handing out
	/// the same type twice in a row.
	/// </summary>
	private ItemType oldItemtype;

	/// <summary>
	/// True while a clear, special combo or refill is running. When CheckCombine finds no run while
	/// this is still true, it first starts a fruit-drop check and then clears the flag.
	/// </summary>
	public bool bCombo;
	public bool bNoMoreMove;

	/// <summary>
	/// Points per item in a plain three-run, and the step used for crossing runs in RemoveCombines.
	/// </summary>
	public int scoreUnit = 200;

	public int scoreUnitComboX = 20000;

	public int scoreUnitComboFour = 0;

	/// <summary>
	/// Extra points per item of a plain three-run whose square has jelly.
	/// </summary>
	public int scoreUnitJelly = 1000;
	
	/// <summary>
	/// Points shown for each fruit that drops out in CheckFallFruit.
	/// </summary>
	public int scoreUnitFruit = 10000;

	public List<ScoreColorObj> ScoreColor;

	public int countXXX;

	/// <summary>
	/// True from the start of a refill pass until a pass finds nothing left to move or spawn.
	/// </summary>
	public bool isRegen;

	void Awake() {
		Instance = this;
	}

	/// <summary>
	/// Must run after Awake. Order matters: the type pool is built first, then the squares, then
	/// empty squares are re-tinted, and the fill coroutine starts last. The method returns before
	/// the board holds any items.
	/// </summary>
	public void LoadMap(int[] pMap) {

		bLastBonus = 1;

		listItemShow = new List<ItemType>();
		// The base pool is ItemType values 0 through 5.
		for (int i = 0; i < 6; i++) {
			listItemShow.Add((ItemType)i);
		}
		
		listItemShow.Sort(delegate(ItemType a,ItemType b){return 1-2*(Random.Range(0,1));});

		// Fisher–Yates shuffle: Random.Range with int bounds excludes the maximum, so n lies in
		// [t, Count-1]. Each slot t swaps with a random slot at or after it.
		for(int t=0; t < listItemShow.Count; t++){
			ItemType tempType = listItemShow[t];
			int n = Random.Range(t,listItemShow.Count);
			listItemShow[t] = listItemShow[n];
			listItemShow[n] = tempType;
		}

		// Collects the distinct preset types below 6 from ListSquareDefault, so each type already
		// placed on the board is kept in the pool after trimming.
		List<ItemType> listItemMustHave = new List<ItemType>();
		foreach(SquareItemDefault sid in LevelData.ListSquareDefault) {
			bool isNew = true;
			// Values of 6 and up lie outside the base pool, so they are never forced in.
			if ((int)(sid.type) >= 6) {
				continue;
			}
			foreach(ItemType it in listItemMustHave) {
				if (it == sid.type) {
					isNew = false;
					break;
				}
			}
			if (isNew) {
				listItemMustHave.Add(sid.type);
			}
		}
		
		// Removed before trimming so they are not counted twice and cannot be trimmed away.
		foreach (ItemType it in listItemMustHave) {
			listItemShow.Remove(it);
		}
		
		// The pool is trimmed to MaxItem less the must-have types. Example: with MaxItem 5 and one
		// must-have type, five types remain in the pool and it is trimmed to 4, so the final list
		// holds 5 types.
		while (listItemShow.Count > 0 && listItemShow.Count + listItemMustHave.Count > LevelData.MaxItem) {
			listItemShow.RemoveAt(0);
		}
		
		// Re-added after trimming, at the end of the list, so the pool always contains them.
		foreach (ItemType it in listItemMustHave) {
			listItemShow.Add(it);
		}

		// Must be assigned before GenSquares, because setStartXY and GenSquare both read map.
		map = pMap;
		GenSquares();
		
		foreach(Square square in squares){
			// Squares of type 0 and empty_no_through get ChangeBackGround.
			if((int)square.type==0 || square.type == SquareType.empty_no_through){
				square.ChangeBackGround();
			}
			if(square.type == SquareType.tree) {

			}
		}
		
		// Items arrive over several frames, so callers must not assume a filled board when LoadMap
		// returns.
		StartCoroutine(GenItems());
	}
	
	//Set start X,Y sao cho nam o giua
	public void setStartXY(){
		// A cell counts as occupied when its code is greater than 1. Example: occupied columns 2
		// to 8 give MAP_REAL_X = 6W and min_x = 2W + 3W = 5W. MAP_START_X becomes -5W, which puts
		// the middle column, 5, at x 0.
		int min_row = maxRow;
		int min_col = maxCol;
		int max_row = 0;
		int max_col = 0;
		
		for(int i = 0;i < maxRow;i++) {
			for(int j = 0; j < maxCol; j++) {
				int squareType = map[i*maxCol+j];
				
				if(squareType>1){
					if(i>max_row){
						max_row = i;
					}
					if(i<min_row){
						min_row = i;
					}
					if(j>max_col){
						max_col = j;
					}
					if(j<min_col){
						min_col = j;
					}
				}
			}
		}
		
		int MAX_X = maxCol * Square.SQUARE_WIDTH;
		int MAX_Y =	maxRow * Square.SQUARE_WIDTH;
		
		int MAP_X = MAX_X;
		int MAP_Y = MAX_Y;
		
		int MAP_REAL_X = (max_col - min_col) * Square.SQUARE_WIDTH;
		int MAP_REAL_Y = (max_row - min_row) * Square.SQUARE_WIDTH;
		
		int min_x = min_col * Square.SQUARE_WIDTH;
		int min_y = min_row * Square.SQUARE_WIDTH;
		
		min_x = min_x + MAP_REAL_X/2;
		min_y = min_y + MAP_REAL_Y/2;
		
		MAP_START_X = 0 - min_x;

		MAP_START_Y = 0 - min_y + 30;
	}
	
	/// <summary>
	/// Offsets are computed first. Squares are then appended row by row, so list index equals
	/// row*maxCol+col, which GetSquare relies on. Calling this again without RemoveMap appends 121
	/// more squares, and GetSquare would keep returning the first set.
	/// </summary>
	private void GenSquares() {
		setStartXY();
		for(int i=0;i<maxRow;i++){
			for(int j=0;j<maxCol;j++){
				GenSquare(i,j);
			}
		}
	}
	
	/// <summary>
	/// Must be called in row-major order to keep squares aligned with GetSquare. GameObject.Find
	/// returns null when no object is named MapItem, and reading transform on it would then throw.
	/// </summary>
	public void GenSquare(int row,int col){
		Square square = null;
		
		int typeS = map[row*maxCol+col];

		square = new Square(row,col,typeS);
		square.SetParent(GameObject.Find("MapItem").transform);
		square.LoadObjects(false);

		squares.Add(square);

	}
	
	/// <summary>
	/// First fill. Preset items are placed first, then every square that can still take an item
	/// gets a random one. Input is blocked here until the opening board is settled, and bStart stays
	/// false until the opening match check has run.
	/// </summary>
	IEnumerator GenItems() {
		if (LevelData.mode == GameMode.Fall_Fruit) {
			flag_GenFruit = true;
		}

		GamePlay.Instance.BlockInput(true);
		
		// Preset items: GenItem rolls a random type, which is overwritten at once by the preset
		// type and combo. The image follows the combo, and any combo other than fish, x, five and
		// normal goes to ChangeImgCombineFour.
		foreach(SquareItemDefault df in LevelData.ListSquareDefault) {
			Square sq = GetSquare(df.row, df.col);
			Item item = GenItem(sq);

			item.type = df.type;
			item.typeCombo = df.combo;
			if (df.combo == ComboType.fish) {
				item.ChangeImgCombineFish();
			}
			else if (df.combo == ComboType.x) {
				item.ChangeImgCombineX();
			}
			else if (df.combo == ComboType.five) {
				item.ChangeImgCombineFive();
			}
			else if (df.combo == ComboType.normal) {
				item.ChangeImgNormal();
			}
			else {
				item.ChangeImgCombineFour(df.combo);
			}

			item.staySquare = sq;
			item.DropIn(sq);
		}
		
		// Every square whose CanMoveItemIn is true gets a random item. listItemOther keeps only
		// these items, so boosters never change a preset item.
		List<Item> listItemOther = new List<Item>();
		for (int i = 0;i<maxRow;i++) {
			for (int j = 0; j < maxCol; j++) {
				Square square = GetSquare(i, j);
				if (square.CanMoveItemIn()) {
					Item item = GenItem(square);
					item.staySquare = square;
					item.DropIn(square);
					listItemOther.Add(item);
				}
			}
		}

		
		bool intant = false;
		// Boosters are taken from the front of Config.BoosterSelectLevel. Remove drops the first
		// equal entry, which is the one just read, so each entry is handled once. Every chosen
		// item leaves listItemOther so it cannot be picked twice. ItemFish needs at least three
		// generated items, and ItemFourX needs at least two.
		while (Config.BoosterSelectLevel.Count > 0) {
			Booster booster = Config.BoosterSelectLevel[0];
			if (booster == Booster.ItemFive) {
				Config.booster = Booster.No;
				Item item = listItemOther[Random.Range(0, listItemOther.Count)];
				item.typeCombo = ComboType.five;
                listItemOther.Remove(item);

				item.ChangeImg();
			}
			else if (booster == Booster.ItemFish) {
				Config.booster = Booster.No;
				for (int i = 0; i < 3; i++) {
					Item item = listItemOther[Random.Range(0, listItemOther.Count)];
					item.typeCombo = ComboType.fish;
					item.ChangeImg();
					listItemOther.Remove(item);
				}
			}
			else if (booster == Booster.ItemFourX) {
				Item item = listItemOther[Random.Range(0, listItemOther.Count)];
				item.typeCombo = ComboType.x;
				item.ChangeImg();
                listItemOther.Remove(item);

				item = listItemOther[Random.Range(0, listItemOther.Count)];
				ComboType t = item.typeCombo;
				item.typeCombo = ComboType.four_horizontal;

				// Keeps picking random items as four_horizontal, restoring each rejected item's
				// old combo, until checkItemsNearTripAndWapp finds two adjacent items whose combos
				// are neither normal, fish nor five. In practice the four ends up touching the x
				// placed just before.
				while (!checkItemsNearTripAndWapp()) {
					item.typeCombo = t;
					item = listItemOther[Random.Range(0, listItemOther.Count)];
					t = item.typeCombo;
					item.typeCombo = ComboType.four_horizontal;
				}
				
				if (Random.Range(1, 2) == 1) {
					item.typeCombo = ComboType.four_horizontal;
				}
				else {
					item.typeCombo = ComboType.four_vertical;
				}
				
				item.ChangeImg();
                listItemOther.Remove(item);
			}
			
			Config.BoosterSelectLevel.Remove(booster);
		}

        // One second for the drop-in animations before the opening match check.
        yield return new WaitForSeconds(1f);
		
		//Gen Item and co mix
		// Input opens once the opening board is settled: now when it holds no run, else at the
		// refill's end.
		if (!bStart) {
			if (!CheckCombine()) {
				GamePlay.Instance.BlockInput(false);
			}
		}
        // Set only after the first CheckCombine. Items spawned by the refill it may start
        // therefore already use GenItemTypeAfterCheckNear.
        bStart = true;
	}

	/// <summary>
	/// True only for orthogonal neighbours. (2,3) and (2,4) give true; (2,3) and (3,4), being
	/// diagonal, give false, as does the same cell.
	/// </summary>
	private bool checkNearItem(Item i1, Item i2) {
		if (i1.row == i2.row) {
			if (i1.col == i2.col - 1 || i1.col == i2.col + 1) {
				return true;
			}
		}
		
		if (i1.col == i2.col) {
			if (i1.row == i2.row - 1 || i1.row == i2.row + 1) {
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Reshuffles the board. Runs as a coroutine so it can wait for the replace animations.
	/// </summary>
	public void ReGenItems() {
		StartCoroutine(OnReGenItems());
	}
	
	IEnumerator OnReGenItems() {
		GamePlay.Instance.BlockInput(true);

		// Each item whose ItemNoRegen is false is swapped for a fresh one through Replace. Because
		// bStart is true by now, the new types come from GenItemTypeAfterCheckNear.
		for (int i = 0;i < maxRow;i++) {
			for (int j = 0; j < maxCol; j++) {
				Square square = GetSquare(i, j);
				
				if (square.item != null && !square.item.ItemNoRegen()) {
					GenItem(square).Replace(square.item);
				}
				
			}
		}
		yield return new WaitForSeconds(1.75f);

		// Input is unblocked only if FindNextMove finds a move. Otherwise input stays blocked
		// after the reshuffle.
		if (Instance.FindNextMove().Count > 0) {
			GamePlay.Instance.BlockInput(false);
		}
	}
	/// <summary>
	/// Decides whether a neighbour counts in GenItem's adjacency test. It must hold an item and
	/// must not be a buckle, empty_no_through, tree, type 0 or a square reported by
	/// CheckSquareBock.
	/// </summary>
	public bool checkItemCheck(Square sq) {
		if (sq.item == null) {
			return false;
		}
		if (sq.type == SquareType.buckle) {
			return false;
		}
		if (sq.type == SquareType.empty_no_through) {
			return false;
		}
		if (sq.type == SquareType.tree) {
			return false;
		}
		if ((int)sq.type == 0) {
			return false;
		}
		if (sq.CheckSquareBock()) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Creates the item but neither assigns staySquare nor calls DropIn; callers do both.
	/// listChooseNear gathers the pool types that match no counted orthogonal neighbour.
	/// </summary>
	public Item GenItem(Square square) {
		int row = square.row, col = square.col;
		List<ItemType> listChooseNear = new List<ItemType>();
		
		foreach (ItemType listItem in listItemShow) {
			bool isSafe = true;
			
			if (col > 0) {
				Square sqleft = GetSquare(row, col - 1);
				if (checkItemCheck(sqleft) && sqleft.item.type == listItem) {
					isSafe = false;
				}
			}

			if (col < maxCol - 1) {
				Square sqright = GetSquare(row, col + 1);
				if (checkItemCheck(sqright) && sqright.item.type == listItem) {
					isSafe = false;
				}
			}

			if (row > 0) {
				Square squp = GetSquare(row - 1, col);
				if (checkItemCheck(squp) && squp.item.type == listItem) {
					isSafe = false;
				}
			}

			if (row < maxRow - 1) {
				Square sqdown = GetSquare(row + 1, col);
				if (checkItemCheck(sqdown) && sqdown.item.type == listItem) {
					isSafe = false;
				}
			}
			
			if (isSafe) {
				listChooseNear.Add(listItem);
			}
		}
		// Each ListChooseItem entry whose type is below its target amount on the board is added as
		// well, but only in rows above (maxRow/3)*2. With 11 rows that limit is 6, so rows 7 to 10
		// qualify. A type added here may already be in the list, which raises its odds.
		foreach (ChooseItemObj itemObj in LevelData.ListChooseItem) {
			int k = CountItemType(itemObj.type);
			if (row > (maxRow / 3)*2 && k < itemObj.amount) {
				listChooseNear.Add(itemObj.type);
			}
		}

		int id = Random.Range(0, LevelData.ListChooseItem.Count);

		ItemType type1;
		// After the first fill, the type comes from GenItemTypeAfterCheckNear. During the first
		// fill it is a neighbour-safe type, or any pool type when none is safe.
		if (bStart) {
			type1 = GenItemTypeAfterCheckNear(listItemShow, row, col);
		}
		else if (listChooseNear.Count != 0) {
			type1 = listChooseNear[Random.Range(0, listChooseNear.Count)];
		}
		else {
			type1 = listItemShow[Random.Range(0, listItemShow.Count)];
		}

		
		Item item = new Item(type1, row, col);
		
		
		// posY1 is 500 - PositionY, so the item always starts at y 500. Example: a square at y 120
		// gives an offset of 380. DropIn then animates the item from there.
		float posY1 = 500 - square.PositionY;

		item.SetPosition(new Vector3(square.PositionX, square.PositionY + posY1, square.PositionZ));
		item.ChangeImgNormal();
		return item;
	}

	
	/// <summary>
	/// Returns a type that would not form three in a row with the squares already filled. Only up
	/// to two types back on the row or column and up to two forward on the row are checked. Up to
	/// three re-rolls try to avoid repeating the last type picked. If fewer
	/// than two types are safe, any type from the pool is returned.
	/// </summary>
	private ItemType GenItemTypeAfterCheckNear(List<ItemType> listItem, int row, int col) {
		List<ItemType> itemSafe = new List<ItemType>();
		Square next1 = null, next2 = null, pre1 = null, pre2 = null, pre1Col = null, pre2Col = null;
		
		// Neighbours beyond the board stay null, and isCombo treats null as no match.
		if (col + 2 < maxCol) {
			next2 = GetSquare(row, col + 2);
		}
		
		if (col + 1 < maxCol) {
			next1 = GetSquare(row, col + 1);
		}
		
		if (col - 2 >= 0) {
			pre2 = GetSquare(row, col - 2);
		}
		
		if (col - 1 >= 0) {
			pre1 = GetSquare(row, col - 1);
		}
		
		if (row - 2 >= 0) {
			pre2Col = GetSquare(row - 2, col);
		}
		
		if (row - 1 >= 0) {
			pre1Col = GetSquare(row - 1, col);
		}
		
		foreach (ItemType it in listItem) {
			// Four patterns are rejected: two to the left, one on each side, two to the right, and
			// two above. Example: if the two left squares both hold type 2, type 2 is skipped.
			if (isCombo(pre2, it, pre1) || isCombo(pre1, it, next1) || isCombo(next1, it, next2) || isCombo(pre2Col, it, pre1Col)) {
				continue;
			}
			itemSafe.Add(it);
		}
		
		if (itemSafe.Count >= 2) {
			int random = Random.Range(0, itemSafe.Count);
			if (itemSafe[random] == oldItemtype) {
				random = Random.Range(0, itemSafe.Count);
				if (itemSafe[random] == oldItemtype) {
					random = Random.Range(0, itemSafe.Count);
					if (itemSafe[random] == oldItemtype) {
						random = Random.Range(0, itemSafe.Count);
					}
				}
			}
			
			oldItemtype = itemSafe[random];
			return itemSafe[random];
		}
		
		// This fallback ignores the safety checks, so it may form a run. The settle step's
		// CheckCombine clears such a run.
		return listItem[Random.Range(0, listItem.Count)];
	}
	
	/// <summary>
	/// True only when both squares exist, both hold items and both types equal type. The square
	/// types themselves are not checked.
	/// </summary>
	bool isCombo(Square preSquare, ItemType type, Square nextSquare) {
		if (preSquare == null || nextSquare == null || preSquare.item == null || nextSquare.item == null) {
			return false;
		}
		
		if (preSquare.item.type == type && nextSquare.item.type == type) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Linear pass over all squares. GenItem calls it once per ListChooseItem entry for every
	/// spawned item.
	/// </summary>
	public int CountItemType(ItemType type) {
		int count = 0;
		foreach (Square s in squares) {
			if (s.item != null && s.item.type == type) {
				count++;
			}
		}
		return count;
	}
	
	/// <summary>
	/// No bounds check. A row out of range throws, while a column out of range reads the next row:
	/// (2,11) returns (3,0). Callers guard their indices.
	/// </summary>
	public Square GetSquare(int row,int col){
		return squares[row*maxCol+col];
	}
	/// <summary>
	/// Undoes the swap through itemMove1 and re-enables input.
	/// </summary>
	public void SwapBack(Item neighbor){
		GamePlay.Instance.itemMove1.RestoreMoveItem (neighbor);
		GamePlay.Instance.BlockInput (false);
	}

	/// <summary>
	/// Handles a swap between two specials. Each branch is chosen by the pair of combo types
	/// (a four either way and normal are treated as the same kind here), fires the combined effect, and
	/// uses one move. The branches run in order, so a five paired with an x takes the 5-x branch
	/// before the 5-4 branch is tested.
	/// </summary>
	public void SuperCombine(Item neighbor){
		if (GamePlay.Instance.itemMove1.typeCombo == ComboType.five && GamePlay.Instance.itemMove2.typeCombo == ComboType.five) {
		
			Debug.Log("super 5 - 5");
			bCombo = true;
			SoundEffect.Instance.PlaySoundRandom(SoundEffect.cb);
			// The second five is reset to normal, and the first eats whatever getItemsEqua(null,
			// false) returns. The pair is then swapped back, and a fixed 100000 is shown at the
			// first item's square.
			GamePlay.Instance.itemMove2.typeCombo = ComboType.normal;
			Instance.StartCoroutine(GamePlay.Instance.itemMove1.EatFiveItem(GamePlay.Instance.itemMove1.getItemsEqua(null,false), GamePlay.Instance.itemMove1));
			SwapBack(neighbor);
			//Score super combine 5:5
			int score = 100000;
			showScoreAdd (GamePlay.Instance.itemMove1.staySquare.squareObject.transform.localPosition, GamePlay.Instance.itemMove1.staySquare.squareObject.transform.parent, score,GamePlay.Instance.itemMove1.type);

			LevelData.LimitMove --;
		}
		else if ((GamePlay.Instance.itemMove1.typeCombo == ComboType.normal || GamePlay.Instance.itemMove1.typeCombo == ComboType.four_vertical || GamePlay.Instance.itemMove1.typeCombo == ComboType.four_horizontal) && (GamePlay.Instance.itemMove2.typeCombo == ComboType.normal || GamePlay.Instance.itemMove2.typeCombo == ComboType.four_vertical || GamePlay.Instance.itemMove2.typeCombo == ComboType.four_horizontal)) {
			Debug.Log ("super 4 - 4");
			bCombo = true;
			SoundEffect.Instance.PlaySoundRandom (SoundEffect.Explosion);
			// The position is read before either item is destroyed. EatFourAndFour then runs from
			// itemMove1's square.
			int row = GamePlay.Instance.itemMove1.staySquare.row;
			int col = GamePlay.Instance.itemMove1.staySquare.col;
			GamePlay.Instance.itemMove2.typeCombo = ComboType.normal;
			GamePlay.Instance.itemMove2.ChangeImgNormal ();
			GamePlay.Instance.itemMove2.Destroy ();
			GamePlay.Instance.itemMove1.typeCombo = ComboType.normal;
			GamePlay.Instance.itemMove1.ChangeImgNormal ();
			GamePlay.Instance.itemMove1.Destroy ();
			Square square = GetSquare (row, col);
			StartCoroutine (square.EatFourAndFour ());
			
			LevelData.LimitMove --;
		}
		else if (GamePlay.Instance.itemMove1.typeCombo == ComboType.x && GamePlay.Instance.itemMove2.typeCombo == ComboType.x) {
			Debug.Log ("super x - x");
			bCombo = true;
			GamePlay.Instance.itemMove1.typeCombo = ComboType.normal;
			GamePlay.Instance.itemMove2.typeCombo = ComboType.normal;
			
			List<Square> listSquare =  GamePlay.Instance.itemMove1.staySquare.GetNeighborsSuperComboX();
			// score ends as 40000 when GetNeighborsSuperComboX returns any square, and 0 when it
			// returns none.
			int score = 0;
			foreach (Square temp in listSquare) {
				score = 40000;
			}
			showScoreAdd (GamePlay.Instance.itemMove1.staySquare.squareObject.transform.localPosition, GamePlay.Instance.itemMove1.staySquare.squareObject.transform.parent, score, GamePlay.Instance.itemMove1.type);
			
			GamePlay.Instance.itemMove1.CreateSparkle ("Sparkle Combo super x");
			GamePlay.Instance.itemMove2.Destroy ();
			GamePlay.Instance.itemMove1.Destroy ();
			foreach (Square tempA in listSquare) {
				if (tempA.item != null) {
					tempA.item.Destroy ();
				}
			}
			// Both items and every item on the listed squares are destroyed, and the refill starts
			// after one second.
			Instance.StartCoroutine (Instance.MoveItemReGenItem (1f));
			
			LevelData.LimitMove --;
		}
		else if ((GamePlay.Instance.itemMove1.typeCombo == ComboType.five || GamePlay.Instance.itemMove2.typeCombo == ComboType.five) && (GamePlay.Instance.itemMove1.typeCombo == ComboType.x || GamePlay.Instance.itemMove2.typeCombo == ComboType.x)) {
			Debug.Log ("super 5 - x");
			bCombo = true;
			SoundEffect.Instance.PlaySoundRandom(SoundEffect.set);
			// itemX is whichever item is the x. SuperFive receives the x combo together with the
			// items gathered through itemMove1.
			Item itemX = (GamePlay.Instance.itemMove1.typeCombo == ComboType.x ? GamePlay.Instance.itemMove1 : GamePlay.Instance.itemMove2);
			
			List<Item> itemsEqua =  GamePlay.Instance.itemMove1.getItemsEqua(itemX, true);
			Instance.StartCoroutine (GamePlay.Instance.itemMove1.SuperFive (itemsEqua, itemX.typeCombo));
			
			LevelData.LimitMove --;
		}
		else if ((GamePlay.Instance.itemMove1.typeCombo == ComboType.five || GamePlay.Instance.itemMove2.typeCombo == ComboType.five) && (GamePlay.Instance.itemMove1.typeCombo == ComboType.four_vertical || GamePlay.Instance.itemMove1.typeCombo == ComboType.four_horizontal || GamePlay.Instance.itemMove2.typeCombo == ComboType.four_vertical || GamePlay.Instance.itemMove2.typeCombo == ComboType.four_horizontal || GamePlay.Instance.itemMove1.typeCombo == ComboType.normal || GamePlay.Instance.itemMove2.typeCombo == ComboType.normal)) {
			Debug.Log ("super 5 - 4");
			SoundEffect.Instance.PlaySoundRandom(SoundEffect.set);
			bCombo = true;
			// The partner of the five is passed on, and its combo (a four or normal) decides what
			// SuperFive spreads.
			Item item = (GamePlay.Instance.itemMove1.typeCombo != ComboType.five ? GamePlay.Instance.itemMove1 : GamePlay.Instance.itemMove2);
			
			List<Item> itemsEqua =  GamePlay.Instance.itemMove1.getItemsEqua(item,true);
            Instance.StartCoroutine (GamePlay.Instance.itemMove1.SuperFive(itemsEqua, item.typeCombo));

			LevelData.LimitMove --;
		}
		else if ((GamePlay.Instance.itemMove1.typeCombo == ComboType.x || GamePlay.Instance.itemMove2.typeCombo == ComboType.x) && (GamePlay.Instance.itemMove1.typeCombo == ComboType.four_vertical || GamePlay.Instance.itemMove1.typeCombo == ComboType.four_horizontal || GamePlay.Instance.itemMove2.typeCombo == ComboType.four_vertical || GamePlay.Instance.itemMove2.typeCombo == ComboType.four_horizontal || GamePlay.Instance.itemMove1.typeCombo == ComboType.normal || GamePlay.Instance.itemMove2.typeCombo == ComboType.normal)) {
				Debug.Log ("super 4 - x");
				bCombo = true;
				SoundEffect.Instance.PlaySoundRandom(SoundEffect.ExpBig);
				
				// The x goes back to normal before EatComboXAndFour starts at the other item's
				// square. The other item is destroyed after that, and the method returns at once.
				Item itemX = (GamePlay.Instance.itemMove1.typeCombo == ComboType.x ? GamePlay.Instance.itemMove1 : GamePlay.Instance.itemMove2);
				Item item = (GamePlay.Instance.itemMove1.typeCombo != ComboType.x ? GamePlay.Instance.itemMove1 : GamePlay.Instance.itemMove2);
				
				int row = item.staySquare.row;
				int col = item.staySquare.col;
				if (itemX != null) {
					itemX.typeCombo = ComboType.normal;
					itemX.ChangeImgNormal ();
				}
				
				Square square = GetSquare (row, col);
				
				StartCoroutine (square.EatComboXAndFour ());
				
				LevelData.LimitMove --;
				
				if (item != null) {
					item.typeCombo = ComboType.normal;
					if (item != null && item.itemObject != null) {
						item.Destroy ();
					}
				}
				return;
		}
		else if ((GamePlay.Instance.itemMove1.typeCombo == ComboType.fish || GamePlay.Instance.itemMove2.typeCombo == ComboType.fish) && (GamePlay.Instance.itemMove1.typeCombo == ComboType.four_vertical || GamePlay.Instance.itemMove1.typeCombo == ComboType.four_horizontal || GamePlay.Instance.itemMove2.typeCombo == ComboType.four_vertical || GamePlay.Instance.itemMove2.typeCombo == ComboType.four_horizontal || GamePlay.Instance.itemMove1.typeCombo == ComboType.normal || GamePlay.Instance.itemMove2.typeCombo == ComboType.normal)) {
				Debug.Log ("super 4 - fish");
				bCombo = true;
				
				SoundEffect.Instance.PlaySoundRandom(SoundEffect.ExpBig);
				
				// The fish leaves its square (item set to null) before CombineFish runs with
				// four_horizontal. A refill follows after 0.5 s when stackRegen is zero.
				Item itemFish = (GamePlay.Instance.itemMove1.typeCombo == ComboType.fish ? GamePlay.Instance.itemMove1 : GamePlay.Instance.itemMove2);
				
				Item item = (GamePlay.Instance.itemMove1.typeCombo != ComboType.fish ? GamePlay.Instance.itemMove1 : GamePlay.Instance.itemMove2);
				item.typeCombo = ComboType.normal;
				
				itemFish.typeCombo = ComboType.normal;
				
				itemFish.staySquare.item = null;
				
				Instance.stackRegen ++;
				Instance.stackRegen --;
				if (Instance.stackRegen == 0) {
					Debug.Log ("vkl");
					Instance.StartCoroutine (Instance.MoveItemReGenItem (0.5f));
					
					SoundEffect.Instance.PlaySoundRandom(SoundEffect.Explosion);
				}
				
				Instance.StartCoroutine (itemFish.CombineFish (ComboType.four_horizontal));
				
				LevelData.LimitMove --;
				
				return;
		}
		else if ((GamePlay.Instance.itemMove1.typeCombo == ComboType.fish || GamePlay.Instance.itemMove2.typeCombo == ComboType.fish) && (GamePlay.Instance.itemMove1.typeCombo == ComboType.x || GamePlay.Instance.itemMove2.typeCombo == ComboType.x)) {
				Debug.Log ("super x - fish");
				bCombo = true;
				
				// Same as the branch above, except the partner is destroyed immediately and
				// CombineFish runs with the x combo.
				Item itemFish = (GamePlay.Instance.itemMove1.typeCombo == ComboType.fish ? GamePlay.Instance.itemMove1 : GamePlay.Instance.itemMove2);
				Item item = (GamePlay.Instance.itemMove1.typeCombo != ComboType.fish ? GamePlay.Instance.itemMove1 : GamePlay.Instance.itemMove2);
				item.typeCombo = ComboType.normal;
				item.Destroy();
				
				itemFish.typeCombo = ComboType.normal;
				
				itemFish.staySquare.item = null;
				
				Instance.stackRegen ++;
				Instance.stackRegen --;
				if (Instance.stackRegen == 0) {
					Debug.Log ("vkl clgt");
					Instance.StartCoroutine (Instance.MoveItemReGenItem (0.5f));
				}
				Instance.StartCoroutine (itemFish.CombineFish (ComboType.x));
				
				LevelData.LimitMove --;
				
				return;
		}
		else if ((GamePlay.Instance.itemMove1.typeCombo == ComboType.fish || GamePlay.Instance.itemMove2.typeCombo == ComboType.fish) && (GamePlay.Instance.itemMove1.typeCombo == ComboType.five || GamePlay.Instance.itemMove2.typeCombo == ComboType.five)) {
				Debug.Log ("super five - fish");
				bCombo = true;
				// Five with fish: the pair is swapped back with no effect, yet a move is still
				// spent.
				SwapBack(neighbor);
				
				LevelData.LimitMove --;
				return;
		}
		else if (GamePlay.Instance.itemMove1.typeCombo == ComboType.fish && GamePlay.Instance.itemMove2.typeCombo == ComboType.fish) {
			Debug.Log ("super fish - fish");
			// Fish with fish: swapped back, and no move is spent.
			SwapBack(neighbor);
		}
	}
	
	/// <summary>
	/// Same pass as CheckFallFruit, except it never sets bCombo.
	/// </summary>
	public IEnumerator CheckFallFruit1() {
		Debug.Log("....");
		bool fall = false;
		Instance.stackRegen ++;
		int row = 0, col;
		for (col = 0; col < maxCol; col++) {
			for (row = 0; row < maxRow; row++) {
				Square sq = GetSquare(col,row);
				if (sq.item != null && sq.type == SquareType.normal_drop_fruit) {
					if (sq.item.type == ItemType.fruit1 || sq.item.type == ItemType.fruit2) {
						iTween.MoveBy(sq.item.itemObject.gameObject, new Vector3(0,-(1.0f),0), 5f);						
						
						if (sq.item.type == ItemType.fruit1) {
							MissionManager.Instance.AddScore(1, MissionType.Fruit1);
							fall = true;

							print("bos");
						}
						else if (sq.item.type == ItemType.fruit2) {
							MissionManager.Instance.AddScore(1, MissionType.Fruit2);
							fall = true;
						}
						showScoreAdd(sq.squareObject.transform.localPosition, sq.squareObject.transform.parent, Instance.scoreUnitFruit,ItemType.fruit1);
						
						Destroy(sq.item.itemObject.gameObject, 4f);
						sq.item = null;
					}
				}
			}
		}
		
		yield return new WaitForSeconds(0.5f);
			Instance.stackRegen --;
			if (Instance.stackRegen == 0 && fall == true) {
				Debug.Log ("...........deo phai");
				StartCoroutine (MoveItemReGenItem (0.25f));
			}
	}
	
	/// <summary>
	/// Waits time seconds and then starts CheckFallFruit.
	/// </summary>
	public IEnumerator sleep(float time) {
		yield return new WaitForSeconds(time);
		StartCoroutine (Instance.CheckFallFruit());
	}
	
	/// <summary>
	/// Every fruit1 or fruit2 item on a normal_drop_fruit square slides down, adds one to its fruit
	/// mission and shows scoreUnitFruit. Its object is destroyed after 4 s, but the square is
	/// emptied at once so the refill can use it.
	/// </summary>
	public IEnumerator CheckFallFruit() {
		bool fall = false;
		Instance.stackRegen ++;
		int row = 0, col;
		for (col = 0; col < maxCol; col++) {
			for (row = 0; row < maxRow; row++) {
				Square sq = GetSquare(col,row);
				if (sq.item != null && sq.type == SquareType.normal_drop_fruit) {
					if (sq.item.type == ItemType.fruit1 || sq.item.type == ItemType.fruit2) {
						iTween.MoveBy(sq.item.itemObject.gameObject, new Vector3(0,-(1.0f),0), 5f);
						Instance.bCombo = true;
						
						if (sq.item.type == ItemType.fruit1) {
							MissionManager.Instance.AddScore(1, MissionType.Fruit1);
							fall = true;
						}
						else if (sq.item.type == ItemType.fruit2) {
							MissionManager.Instance.AddScore(1, MissionType.Fruit2);
							fall = true;
						}
						Instance.showScoreAdd(sq.squareObject.transform.localPosition, sq.squareObject.transform.parent, Instance.scoreUnitFruit,ItemType.fruit1);
						Destroy(sq.item.itemObject.gameObject, 4f);
						sq.item = null;
					}
				}
			}
		}
		
		// Example: two checks overlap. The counter goes from 2 to 1 with no refill, then from 1 to
		// 0, and that check starts the refill provided it removed a fruit.
		yield return new WaitForSeconds(0.5f);
		Instance.stackRegen --;
		if (Instance.stackRegen == 0 && fall == true) {
			Debug.Log ("...........deo phai");
			StartCoroutine (MoveItemReGenItem (0.25f));
		}
	}
	
	/// <summary>
	/// The horizontal scan runs first, then the vertical one. Each run of three or more eatable
	/// items of one type becomes a Combine, and a five breaks any run. A cell lying in both a row
	/// run and a column run appears in two Combines, which is how RemoveCombines detects crossings.
	/// </summary>
	public bool CheckCombine() {
		List<Combine> list = new List<Combine>();
		for (int row = 0; row < maxRow; row++) {
			for (int col = 0; col < maxCol; col++) {
				List<Item> items = new List<Item>();
				Square sq = GetSquare(row, col);
				if (sq.item == null || !sq.CanEatSquare() || (sq.item != null && sq.item.typeCombo == ComboType.five)) {
					items.Clear();
					continue;
				}
				if (sq.item != null && sq.item.ItemCanEat() ) {		
					items.Add(sq.item);
					for (int next = col + 1; next < maxCol; next++) {
						Square sq1 = GetSquare(row, next);
						if (sq.item != null && sq1.item != null && sq.item.type == sq1.item.type && sq1.item.ItemCanEat() && sq1.item.typeCombo != ComboType.five) {
							items.Add(sq1.item);
						} else {
							if (items.Count >= 3) {
								Combine c = new Combine();
								c.AddItems(items);
								list.Add(c);
							}
							items.Clear();
							// The outer col++ resumes the scan at the cell that broke the run.
							// Example: A A A B records cells 0 to 2 and continues at 3, so no run
							// is recorded twice.
							col = next - 1;
							break;
						}
					}
					// A run that reaches the last column ends with the loop, not in the else.
					if (items.Count >= 3) {
						Combine c = new Combine();
						c.AddItems(items);
						list.Add(c);
						// The run ended at the board edge, so the rest of this row is skipped.
						col = maxCol - 1;
					}
				}
			}
		}
		for (int col = 0; col < maxCol; col++) {
			for (int row = 0; row < maxRow; row++) {
				List<Item> items = new List<Item>();
				Square sq = GetSquare(row, col);
				if (!sq.CanEatSquare() || (sq.item != null && sq.item.typeCombo == ComboType.five)) {
					items.Clear();
					continue;
				}
				if (sq.item != null && sq.item.ItemCanEat() ) {
					items.Add(sq.item);
					for (int next = row + 1; next < maxRow; next++) {
						Square sq1 = GetSquare(next, col);
						if (sq1.item != null && sq.item.type == sq1.item.type && sq1.item.ItemCanEat() && sq1.item.typeCombo != ComboType.five) {
							items.Add(sq1.item);
						} else {
							if (items.Count >= 3) {
								Combine c = new Combine();
								c.AddItems(items);
								list.Add(c);
							}
							items.Clear();
							row = next - 1;
							break;
						}
					}
					if (items.Count >= 3) {
						Combine c = new Combine();
						c.AddItems(items);
						list.Add(c);
						row = maxRow - 1;
					}
				}
			}
		}
		
		
		bool check = false;
		
		// When runs are found, RemoveCombines is started and true is returned. bNoMoreMove and the
		// explosion counters are raised for each batch.
		if (list.Count > 0) {
			bCombo = true;
			check = true;
			bNoMoreMove = true;
			
			GamePlay.Instance.explosionCount ++;
			GamePlay.Instance.countEatSequent ++;
			GamePlay.Instance.UnHint();
			StartCoroutine(RemoveCombines(list));
			Debug.Log("Van con");
			return true;
		} else
		{
			// No run, but a clear or refill just ended, so the board is checked for fruit that can
			// drop.
			if(bCombo)
			{
				StartCoroutine(Instance.CheckFallFruit());
			}
			
		}
		// Bonus phase: each remaining special item becomes its own one-item Combine and is
		// cleared. When none is left, the phase moves to 3 and CheckWin runs. The method returns
		// true while anything was queued.
		if (bLastBonus == 2) {
			foreach (Square s in Instance.squares) {
				if (s != null && s.item != null && s.item.typeCombo != ComboType.normal) {
					Combine c = new Combine();
					List<Item> items = new List<Item>();
					items.Add(s.item);
					c.AddItems(items);
					list.Add(c);
				}
			}
			
			if (list.Count > 0) {
				check = true;
				bCombo = true;
				bNoMoreMove = true;
				
				GamePlay.Instance.explosionCount ++;
				GamePlay.Instance.countEatSequent ++;
				GamePlay.Instance.UnHint();
				StartCoroutine(RemoveCombines(list));
			}
			
			if (!check) {
				bCombo = false;
				bLastBonus = 3;
				Debug.Log("win ......... 1");
				GamePlay.Instance.CheckWin(bCombo);
				return false;
			}
			
			return true;
		}
		
		// Normal play with nothing to clear: bCombo is reset and false is returned.
		bCombo = false;
		return false;
	}
	
	/// <summary>
	/// Handles runs of four or five. The score is 200 per item plus 1000 for each item on jelly; a
	/// four-run with one jelly item gives 4*200 + 1000 = 1800.
	/// </summary>
	public void removeItemInCombineHozAndVer(Combine combo) {
		bool isRemove = true;
		int score = 0;
		Item item = null;
		foreach (Item t in combo.items) {
			if (t.staySquare != null && t.staySquare.jellyType > SquareJellyType.No) {
				score += 1000;
			}
			score += 200;
		}
		int itemScoreCombo = combo.items.Count;
		bool isRemoveItem = false;
		// An item the player moved (itemMove1 or itemMove2) becomes the new special and is taken
		// out of the run, so it survives. If it was already special, its own effect fires first,
		// excluding itself. Count 4 gives a four in the direction from getTypeComboFourItem, 5 or
		// more gives a five, and smaller counts also give a four.
		for (int i = combo.items.Count - 1; i >= 0; i--) {
			if (combo.items[i] == GamePlay.Instance.itemMove1 || combo.items[i] == GamePlay.Instance.itemMove2) {
				if (combo.items[i].typeCombo == ComboType.normal || combo.items[i].typeCombo == ComboType.four_vertical || combo.items[i].typeCombo == ComboType.four_horizontal) {
					Instance.StartCoroutine(combo.items[i].staySquare.EatFourItemButThis(combo.items[i].typeCombo));
				}
				else if (combo.items[i].typeCombo == ComboType.x) {
					Instance.StartCoroutine(combo.items[i].staySquare.EatComboXButThis());
				}
				else if (combo.items[i].typeCombo == ComboType.fish) {
					Instance.StartCoroutine(combo.items[i].CombineFishButThis(ComboType.normal));
				}
				
				if (itemScoreCombo == 4) {
					combo.items[i].ChangeImgCombineFour(combo.getTypeComboFourItem());
				}
				else if (itemScoreCombo >=5) {
					combo.items[i].ChangeImgCombineFive();	
				}
				else
				{
					
					combo.items[i].ChangeImgCombineFour(combo.getTypeComboFourItem());
				}
				item = combo.items[i];
				combo.items.RemoveAt(i);
				item.DestroySquareNeighbor(item.staySquare);
				isRemoveItem = true;
			}
		}
		
		// A cascade run has no moved item, so a random member is promoted instead. For counts
		// other than 4 or 5 and up, its image is left unchanged.
		if (!isRemoveItem) {
			int r = Random.Range(0, combo.items.Count);
			if(itemScoreCombo == 4)
			{
				combo.items[r].ChangeImgCombineFour(combo.getTypeComboFourItem());
			}else if(itemScoreCombo >=5)
			{
				combo.items[r].ChangeImgCombineFive();
			}
			item = combo.items[r];
			
			combo.items.RemoveAt(r);
			item.DestroySquareNeighbor(item.staySquare);
		}

		// The popup appears at the last promoted item.
		if (item != null) {
			showScoreAdd (item.itemObject.gameObject.transform.localPosition, item.itemObject.gameObject.transform.parent, score, item.type);
		}
	}
	
	/// <summary>
	/// Every popup also adds its score to the Score mission, so this is the only place this class
	/// scores points. The colour comes from the ScoreColor entry for the type, or a random entry
	/// when none matches, which needs ScoreColor to be non-empty. The label drifts up and fades
	/// over 0.5 s and is destroyed at 0.8 s.
	/// </summary>
	public void showScoreAdd (Vector3 tran, Transform parent, int score, ItemType typeColor) {
		GameObject scorePopup = (GameObject)Instantiate(Resources.Load("Prefabs/Score"));
		scorePopup.name = "lon";
		scorePopup.transform.parent = parent;
		scorePopup.transform.localPosition = tran + new Vector3(0, 0, -1);
		scorePopup.transform.localScale = new Vector3(1, 1, 0);
		UILabel label = scorePopup.GetComponent<UILabel>();
		label.text = "+" + score;
		ScoreColorObj scoreObj = ScoreColor.Find(obj=>{return obj.type == typeColor;});

		if (scoreObj != null) {
			label.color = scoreObj.color;
		}
		else {
			label.color = ScoreColor[Random.Range(0,ScoreColor.Count)].color;
		}

		iTween.MoveBy(scorePopup, new Vector3(0, 60, 0) * 0.002083333f, 0.5f);
		iTween.FadeTo(scorePopup, 0, 0.5f);
		Destroy(scorePopup, 0.8f);
		MissionManager.Instance.AddScore(score, MissionType.Score);
	}
	
	/// <summary>
	/// Matches by square coordinates, not by reference.
	/// </summary>
	private bool isHaveInArr(Item item, List<Item> arrSpecialItems) {
		for (int i = 0; i < arrSpecialItems.Count; i++) {
			if (arrSpecialItems[i].staySquare.row == item.staySquare.row && arrSpecialItems[i].staySquare.col == item.staySquare.col) {
				return true;
			}
		}
		return false;
	}
	
	
	IEnumerator RemoveCombines(List<Combine> combines) {
		bool bHaveBird = false ;

		List<Item> arrWillChangeToComboX = new List<Item>();
		List<Item> arrSpecialItems = new List<Item>();
		
		// Collects the special items from all runs, one per square, before any run is destroyed.
		for (int i = 0; i < combines.Count; i++) {
			Combine combo = combines[i];
			for (int j = combo.items.Count - 1; j >= 0; j--) {
				if (combo.items[j].typeCombo != ComboType.normal && !isHaveInArr(combo.items[j], arrSpecialItems)) {
					arrSpecialItems.Add(combo.items[j]);
					Debug.Log("bitititititt");
				}
			}
			
		}
		
		// Runs are processed from the last one back. Runs of four or five go to
		// removeItemInCombineHozAndVer; runs of three, six or more go through the crossing search
		// below.
		while (combines.Count > 0) {
			int comboScore = 0;
			Combine combo = combines[combines.Count - 1];
			if (combo.items.Count == 4) {
				Debug.Log("remove combine 4");
				removeItemInCombineHozAndVer(combo);
				
				comboScore += scoreUnit;
				
			}
			else if (combo.items.Count == 5) {
				Debug.Log("remove combine 5");
				removeItemInCombineHozAndVer(combo);
				
				comboScore += scoreUnit;
			}
			else {
				for (int i = combo.items.Count - 1; i >= 0; i--) {
					// An item shared with an earlier run marks a crossing of a row run and a
					// column run. It adds scoreUnit*6, shows the running total, becomes an x and
					// is removed from both runs so it survives. It then adds scoreUnit. Example:
					// the first crossing shows 1200, and the total becomes 1400.
					for (int j = 0; j < combines.IndexOf(combo); j++) {
						Combine combo1 = combines[j];
						if (combo != combo1) {
							for (int k = combo1.items.Count - 1; k >= 0; k--) {
								Item item1 = combo1.items[k];
								if (combo.items.Count > 0 && i < combo.items.Count && combo.items[i] != null) {
									if (combo.items[i] == item1) {
										comboScore += scoreUnit * 6;
										showScoreAdd (combo.items[i].itemObject.transform.localPosition, combo.items[i].itemObject.transform.parent, comboScore, combo.items[i].type);
										

										if (combo1.items[k].typeCombo != ComboType.normal) {
											bHaveBird = false;
											if (isHaveInArr(combo1.items[k], arrSpecialItems)) {
												Item itemNew = arrSpecialItems.Find(obj=>{return obj.staySquare.row == combo1.items[k].staySquare.row && obj.staySquare.col==combo1.items[k].staySquare.col;});
												arrSpecialItems.Remove(itemNew);
											}
										}

										combo.items[i].DestroySquareNeighbor(combo.items[i].staySquare);
										
										combo.items[i].ChangeImgCombineX();
										combo1.items.RemoveAt(k);
										combo.items.RemoveAt(i);
										
										comboScore += scoreUnit;
										break;
									}
								}
							}
						}
					}
					
				}
			}
			
			// comboScore stays 0 only for a plain 3-run with no crossing. Its score is shown on the
			// middle item: scoreUnit per item, plus scoreUnitJelly on jelly, for example 3 * 200 =
			// 600.
			if (comboScore == 0) {
				if (combo.items.Count == 3) {
					Item middle = combo.items[1];
					if (middle != null) {
						int score = 0;
						foreach (Item item in combo.items) {
							if (item.staySquare != null && item.staySquare.jellyType > SquareJellyType.No) {
								score += scoreUnitJelly;
							}
							score += scoreUnit;
						}
						if(middle.itemObject != null)
							showScoreAdd(middle.itemObject.transform.localPosition, middle.itemObject.transform.parent, score, middle.type);
					}
				}
			}
			Debug.Log("destroy .........");
			// The list passed here is always empty.
			combo.Destroy(arrWillChangeToComboX);
			Tutorial.checkeatcombo = true;
			combines.Remove(combo);
		}
		
		yield return new WaitForSeconds(0.12f);
		mapReGen = true;
		Debug.Log("Have Bird" + bHaveBird + " last : " + bLastBonus);

		// In normal play (bLastBonus 1), no refill is started here when any run held a special
		// item.
		if (arrSpecialItems.Count <= 0 || bLastBonus != 1)
			StartCoroutine(MoveItemReGenItem( 0.12f));
		
	}	
	
	/// <summary>
	/// Clears the square's item after 0.11 s.
	/// </summary>
	IEnumerator setSquareAgain(Square square) {
		yield return new WaitForSeconds(0.11f);
		square.item = null;
	}
	
	/// <summary>
	/// One gravity pass per call. Items fall toward row 0, and new items enter at the highest-row
	/// square of each column. For each square that can take an item, the nearest square above it
	/// that can give one is searched, and the search stops at a square items cannot pass.
	/// </summary>
	public IEnumerator MoveItemReGenItem(float time = 0.0f) {
		bCombo=true;
		if(mapReGen)
		{
			
			isRegen=true;
			bool haveAction = false;
			yield return new WaitForSeconds(time);
			for(int row=0; row<maxRow; row++){
				for(int col=0; col<maxCol; col++){
					if(GetSquare(row, col).CanMoveItemIn())
					{
						bool willCheckNearCol = true;
						for (int k = row; k<maxRow; k++) {
							Square square = GetSquare(k, col);
							
							if (!square.CanMoveItemThrough()) {
								break;
							}
							if (square.CanMoveItemOut()) {				
								Square newSquare = GetSquare(row, col);
								newSquare.item = square.item;
								newSquare.item.staySquare = newSquare;
								newSquare.item.DropIn(newSquare);
								
								square.item = null;
								haveAction = true;
								willCheckNearCol = false;
								GamePlay.Instance.isBlockedInput = true;
								break;
							}
						}
						// Nothing above could fill the square. If any square above blocks passage,
						// an item is taken diagonally from row+1, trying the left column first and
						// the right column only when the left gives none.
						if (willCheckNearCol) {
							bool bWillDropInFromNearCol = false;
							for (int k = row; k<maxRow; k++) {
								Square square = GetSquare(k, col);
								
								if (!square.CanMoveItemThrough()) {
									bWillDropInFromNearCol = true;
								}
							}
							
							
							if (bWillDropInFromNearCol && row + 1 < maxRow) {
								bool bRight = true;
								if(col >= 1)
								{
									Square to = GetSquare(row+1, col-1);
									Square newSquare = GetSquare(row, col);
									if(to.CanMoveItemThrough() && to.CanMoveItemOut())
									{
										newSquare.item = to.item;
										newSquare.item.staySquare = newSquare;
										newSquare.item.DropIn(newSquare);
										to.item = null;		

										GamePlay.Instance.isBlockedInput = true;
										haveAction = true;
										
										bRight = false;
									}
								}
								
								if(col+1<maxCol && bRight)
								{
									Square to = GetSquare(row+1, col+1);
									Square newSquare = GetSquare(row, col);
									if(to.CanMoveItemThrough() && to.CanMoveItemOut())
									{
										newSquare.item = to.item;
										newSquare.item.staySquare = newSquare;
										newSquare.item.DropIn(newSquare);
										to.item = null;
										GamePlay.Instance.isBlockedInput = true;
										haveAction = true;
									}
								}
							}
						}
					}
				}
			}
			List<Square> arrTopSquare = new List<Square>();
			// For each column, the square with the highest row index that has a squareObject is
			// where new items enter. Columns without one are skipped.
			for (int col = maxCol - 1; col >= 0; col--) {
				for (int row = maxRow - 1; row >= 0; row--) {
					Square topSquare = GetSquare(row, col);
					if (topSquare.squareObject != null) {
						arrTopSquare.Add(topSquare);
						break;
					}
				}
			}
			
			for (int i = 0; i < arrTopSquare.Count; i++) {
				if (arrTopSquare[i].CanMoveItemIn()) {
					Item newItem = GenItem(arrTopSquare[i]);
					newItem.staySquare = arrTopSquare[i];
					newItem.DropIn(arrTopSquare[i]);
					GamePlay.Instance.isBlockedInput = true;
					haveAction = true;
				}
			}
			
			
			// If anything moved, the pass repeats after 0.13 s. Otherwise the board waits 0.5 s
			// and is checked for runs; with none, normal play looks for hints and runs CheckWin,
			// while the bonus phase moves to 3.
			if (haveAction) {
				StartCoroutine(MoveItemReGenItem( 0.13f));
				GamePlay.Instance.isBlockedInput = true;
				bCombo = true;
			} else
			{
				isRegen=false;
				yield return new WaitForSeconds(0.5f);
				mapReGen=true;
				if (!CheckCombine()) {
					if (bLastBonus == 1) {
						GamePlay.Instance.FindHintItems();
						
						Debug.Log("win ......... 2");
						GamePlay.Instance.CheckWin(bCombo);
					} else {
						bLastBonus = 3;
					}
					GamePlay.Instance.selectedItem = null;
				}
			}
		}
		
	}
	//Kiểm tra item khi ta check SpecialMatch có ăn được hay không, nếu là các item diểu hiện của Special Match thì return 0
	public bool checkHintItem(List<Item> nextMoveItems) {
		// An empty list gives true.
		foreach (Item item in nextMoveItems) {
			if (item.type == ItemType.fruit1 || item.type == ItemType.fruit2 || item.type == ItemType.noeat || item.typeCombo == ComboType.five) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// When square1 and square2 hold items of square's type and none of the three is a five, the
	/// pair, the moving item and its swap target are appended. One hit adds four entries, so only
	/// the first move found is kept and later calls add nothing.
	/// </summary>
	private void checkAndCreateSimulatorCombo(List<Item> nextMoveItems, Square square, Square square1, Square square2, Square squareTo) {
		if (square1 != null 
		  && square2 != null 
		  && square1.CanEatItems() 
		  && square2.CanEatItems() 
		  && square1.item.type == square.item.type 
		  && square2.item.type == square.item.type 
		  && square.item.typeCombo != ComboType.five
		  && square1.item.typeCombo != ComboType.five
		  && square2.item.typeCombo != ComboType.five
		  && nextMoveItems.Count < 3) {
			nextMoveItems.Add(square1.item);
			nextMoveItems.Add(square2.item);
			nextMoveItems.Add(square.item);
			nextMoveItems.Add(squareTo.item);

		}
	}
	
	/// <summary>
	/// Every item that is not fruit and not on a buckle is tried against each orthogonal neighbour
	/// that can give up its item. For each such swap, the three-in-a-line patterns the item would
	/// complete at the target cell are checked. Example: the item at (4,5) moving to (4,4), with
	/// (5,4) and (6,4) of its type, forms a column run. The result is empty when no move exists and
	/// holds four items otherwise.
	/// </summary>
	public List<Item> FindNextMove() {
		List<Item> nextMove = new List<Item>();
		Square square, square1, square2;
		for (int row = 0; row < maxRow; row++) {
			for (int col = 0; col < maxCol; col++) {
				square = GetSquare(row, col);
				if (square.item == null 
				    || square.item.type == ItemType.fruit1 
				    || square.item.type == ItemType.fruit2
				    || square.type == SquareType.buckle) {
					continue;
				}
				
				if(col - 1 >= 0) {
					Square squareTo = GetSquare(row, col-1);
					if ( squareTo.CanMoveItemOut() ) {
						if (row + 2 < maxRow) {
							square1 = GetSquare(row + 2, col - 1);
							square2 = GetSquare(row + 1, col - 1);
							
							checkAndCreateSimulatorCombo(nextMove, square, square1, square2, squareTo);
						}
						
						if (row + 1 < maxRow && row - 1 >= 0) {
							square1 = GetSquare(row - 1, col - 1);
							square2 = GetSquare(row + 1, col - 1);
							
							checkAndCreateSimulatorCombo(nextMove, square, square1, square2, squareTo);
						}
						
						if (row - 2 >= 0) {
							square1 = GetSquare(row - 1, col -1);
							square2 = GetSquare(row - 2, col - 1);
							
							checkAndCreateSimulatorCombo(nextMove, square, square1, square2, squareTo);
						}
						
						// Straight continuation: after moving to col-1, the cells at col-2 and
						// col-3 must match.
						if (col - 3 >= 0) {
							square1 = GetSquare(row, col - 2);
							square2 = GetSquare(row, col - 3);
							
							checkAndCreateSimulatorCombo(nextMove, square, square1, square2, squareTo);
						}
					}
				}
				
				if (col + 1 < maxCol) {
					Square squareTo = GetSquare(row, col + 1);
					if (squareTo.CanMoveItemOut()) {
						if (row + 2 < maxRow) {
							square1 = GetSquare(row + 2, col + 1);
							square2 = GetSquare(row + 1, col + 1);
							
							checkAndCreateSimulatorCombo(nextMove, square, square1, square2, squareTo);
						}
						
						if (row + 1 < maxRow && row - 1 >= 0) {
							square1 = GetSquare(row - 1, col + 1);
							square2 = GetSquare(row + 1, col + 1);
							
							checkAndCreateSimulatorCombo(nextMove, square, square1, square2, squareTo);
						}
						
						if (row - 2 >= 0) {
							square1 = GetSquare(row - 1, col + 1);
							square2 = GetSquare(row - 2, col + 1);
							
							checkAndCreateSimulatorCombo(nextMove,square, square1, square2, squareTo);
						}
						
						if (col + 3 < maxRow) {
							square1 = GetSquare(row, col + 2);
							square2 = GetSquare(row, col + 3);
							
							checkAndCreateSimulatorCombo(nextMove,square, square1, square2, squareTo);
						}
					}
				}
				
				if (row - 1 >= 0) {
					Square squareTo = GetSquare(row - 1, col);
					if (squareTo.CanMoveItemOut()) {
						if (col + 2 < maxCol) {
							square1 = GetSquare(row - 1, col + 2);
							square2 = GetSquare(row - 1, col + 1);
							
							checkAndCreateSimulatorCombo(nextMove, square, square1, square2, squareTo);
						}
						
						if (col + 1 < maxCol && col - 1 >= 0) {
							square1 = GetSquare(row - 1, col - 1);
							square2 = GetSquare(row - 1, col + 1);
							
							checkAndCreateSimulatorCombo(nextMove, square, square1, square2, squareTo);
						}
						
						if( col - 2 >= 0) {
							square1 = GetSquare(row - 1, col - 1);
							square2 = GetSquare(row - 1, col - 2);
							
							checkAndCreateSimulatorCombo(nextMove, square, square1, square2, squareTo);
						}
						
						if(row - 3 >= 0) {
							square1 = GetSquare(row - 2, col);
							square2 = GetSquare(row - 3, col);
							
							checkAndCreateSimulatorCombo(nextMove, square, square1, square2, squareTo);
						}
					}
				}
				
				if (row + 1 < maxRow) {
					Square squareTo = GetSquare(row + 1, col);
					if (squareTo.CanMoveItemOut()) {
						if (col + 2 < maxCol) {
							square1 = GetSquare(row + 1, col + 2);
							square2 = GetSquare(row + 1, col + 1);
							
							checkAndCreateSimulatorCombo(nextMove, square, square1, square2, squareTo);
						}
						
						if (col + 1 < maxCol && col - 1 >= 0) {
							square1 = GetSquare(row + 1, col - 1);
							square2 = GetSquare(row + 1, col + 1);
							
							checkAndCreateSimulatorCombo(nextMove, square, square1, square2, squareTo);
						}
						
						if( col - 2 >= 0) {
							square1 = GetSquare(row + 1, col - 1);
							square2 = GetSquare(row + 1, col - 2);
							
							checkAndCreateSimulatorCombo(nextMove, square, square1, square2, squareTo);
						}
						
						if(row + 3 < maxRow) {
							square1 = GetSquare(row + 2, col);
							square2 = GetSquare(row + 3, col);
							
							checkAndCreateSimulatorCombo(nextMove, square, square1, square2, squareTo);
						}
					}
				}
			}
		}
			
		return nextMove;
	}
	
	/// <summary>
	/// Empties the board so GenSquares can rebuild it in index order.
	/// </summary>
	public void RemoveMap() {
		for (int i=0; i<squares.Count; i++) {
			squares[i].RemoveAllObjects(false);
		}
		squares.Clear();
	}
	
	//kiem tra co item no xung quanh hay khong?
	public bool checkItemsNear() {
		
		// A square counts as special when it holds an item, is not a buckle and has a combo other
		// than normal or fish. Returns true at the first five next to any non-fruit item off a
		// buckle, or at the first special with an orthogonally adjacent special.
		Square sq, sq1,sq2,sq3,sq4;
		
		for (int row = 0; row < maxRow; row++) {
			for (int col = 0; col < maxCol; col++) {
				sq= GetSquare(row, col);
				if (!CheckNormalOrAnimal(sq)) {
					
					if(sq.item.typeCombo == ComboType.five)
					{
						if(row+1 < maxRow)
						{
							sq1 = GetSquare(row+1, col);
							if(sq1.item!= null && sq1.type != SquareType.buckle && sq1.item.type != ItemType.fruit1 && sq1.item.type != ItemType.fruit2)
								return true;
						}
						
						if(row-1 >= 0)
						{
							sq2 = GetSquare(row-1, col);
							if(sq2.item!= null && sq2.type != SquareType.buckle && sq2.item.type != ItemType.fruit1 && sq2.item.type != ItemType.fruit2)
								return true;
						}
						
						if(col-1 >=0)
						{
							sq3 = GetSquare(row, col-1);
							if(sq3.item!= null && sq3.type != SquareType.buckle && sq3.item.type != ItemType.fruit1 && sq3.item.type != ItemType.fruit2)
								return true;
						}
						
						if(col+1<maxCol)
						{
							sq4 = GetSquare(row, col+1);
							if(sq4.item!= null && sq4.type != SquareType.buckle && sq4.item.type != ItemType.fruit1 && sq4.item.type != ItemType.fruit2)
								return true;
						}
						
						Debug.Log("LOL....0");
					}
					
					Debug.Log(" Row : " + row + " col :" + col);
					if (row + 1 < maxRow) {
						sq1 = GetSquare(row + 1, col);
						if (!CheckNormalOrAnimal(sq1)) {
							Debug.Log("LOL....1");
							return true;
						}
					}
					if (row - 1 >= 0) {
						sq2 = GetSquare(row - 1, col);
						if (!CheckNormalOrAnimal(sq2)) {
							Debug.Log("LOL....2");
							return true;
						}
					}
					if (col + 1 < maxCol) {
						sq3 = GetSquare(row, col + 1);
						if (!CheckNormalOrAnimal(sq3)) {
							Debug.Log("LOL....3");
							return true;
						}
					}
					if (col - 1 > 0) {
						sq4 = GetSquare(row, col - 1);
						if (!CheckNormalOrAnimal(sq4)) {
							Debug.Log("LOL....4");
							return true;
						}
					}
					
					
					
					Debug.Log("item row: " + row + "   colum" + col + " Type :" + sq.item.typeCombo);
				}
			}
		}
		
		return false;
		
	}
	//Kiem tra co item combo k 4 hoac tripe hoac wap hay khong ?
	public bool checkItemsNearTripAndWapp() {
		
		// Returns true when two orthogonally adjacent items both have a combo other than normal,
		// fish and five. Unlike checkItemsNear, buckle squares are not excluded. GenItems uses it
		// to place the ItemFourX four.
		Square sq, sq1,sq2,sq3,sq4;
		
		for (int row = 0; row < maxRow; row++) {
			for (int col = 0; col < maxCol; col++) {
				sq= GetSquare(row, col);
				if (!CheckNormalOrAnimaOrFive(sq)) {
					
					if(sq.item.typeCombo == ComboType.five)
					{						
						Debug.Log("LOL....0");
						return true;
					}
					
					Debug.Log(" Row : " + row + " col :" + col);
					if (row + 1 < maxRow) {
						sq1 = GetSquare(row + 1, col);
						if (!CheckNormalOrAnimaOrFive(sq1)) {
							Debug.Log("LOL....1");
							return true;
						}
					}
					if (row - 1 >= 0) {
						sq2 = GetSquare(row - 1, col);
						if (!CheckNormalOrAnimaOrFive(sq2)) {
							Debug.Log("LOL....2");
							return true;
						}
					}
					if (col + 1 < maxCol) {
						sq3 = GetSquare(row, col + 1);
						if (!CheckNormalOrAnimaOrFive(sq3)) {
							Debug.Log("LOL....3");
							return true;
						}
					}
					if (col - 1 > 0) {
						sq4 = GetSquare(row, col - 1);
						if (!CheckNormalOrAnimaOrFive(sq4)) {
							Debug.Log("LOL....4");
							return true;
						}
					}
					
					
					
					Debug.Log("item row: " + row + "   colum" + col + " Type :" + sq.item.typeCombo);
				}
			}
		}
		
		return false;
		
	}
	
	/// <summary>
	/// Starts the end-of-level burst. Normal non-fruit items are gathered in random order, since
	/// each one is inserted at a random index from 0 to Count. The first countBonus of them, or all
	/// if there are no more than that, become a random four.
	/// </summary>
	public void lastBonus(int countBonus) {
		
		bLastBonus = 2;
		
		List<Square> lastSquare = new List<Square>();
		List<Square> lastComboSquare = new List<Square>();
		
		for (int i = 0; i < maxRow; i++) {
			for (int j = 0; j < maxCol; j++) {
				Square sq = GetSquare(i, j);
				
				if (sq!=null && sq.item != null && sq.item.typeCombo == ComboType.normal  && sq.item.type != ItemType.fruit1 && sq.item.type != ItemType.fruit2) {
					if (lastSquare.Count == 0) {
						lastSquare.Add(sq);
					} else {
						int r = Random.Range(0, lastSquare.Count + 1);
						lastSquare.Insert(r, sq);	
					}
				}
			}
		}
		
		if (countBonus < lastSquare.Count) {
			for (int i = 0; i < countBonus; i++) {
				if (Random.Range(0, 2) == 1) {
					lastSquare[i].item.typeCombo = ComboType.four_vertical;
					lastSquare[i].item.ChangeImgCombineFour(ComboType.four_vertical);
				} else {
					lastSquare[i].item.typeCombo = ComboType.four_horizontal;
					lastSquare[i].item.ChangeImgCombineFour(ComboType.four_horizontal);
				}
				
				lastComboSquare.Add(lastSquare[i]);
			}
		} else {
			for (int i = 0; i < lastSquare.Count; i++) {
				if (Random.Range(0, 2) == 1) {
					lastSquare[i].item.typeCombo = ComboType.four_vertical;
					lastSquare[i].item.ChangeImgCombineFour(ComboType.four_vertical);
				} else {
					lastSquare[i].item.typeCombo = ComboType.four_horizontal;
					lastSquare[i].item.ChangeImgCombineFour(ComboType.four_horizontal);
				}
				
				lastComboSquare.Add(lastSquare[i]);
			}
		}
		
		for (int i = 0; i < lastComboSquare.Count; i++) {
			// Each bolt starts at the MoveNumber object, so that object must exist whenever any
			// chosen item has an itemObject.
			GameObject lightning = Resources.Load<GameObject>("Prefabs/Lightning/Lightning Emitter");
			if (lastComboSquare[i].item.itemObject != null) {
				GameObject moveNumber = GameObject.Find("MoveNumber");
				GameObject emitter = (GameObject)Instantiate(lightning);
				emitter.transform.parent = lastComboSquare[i].item.itemObject.transform.parent;
				
				Vector3 moveV3 = moveNumber.transform.localPosition;
				emitter.transform.localPosition = new Vector3(moveV3.x, moveV3.y, -1);
				
				Vector3 target = lastComboSquare[i].item.itemObject.transform.position;
				
				LightningBolt bolt = emitter.GetComponent<LightningBolt>();
				bolt.posTarget = new Vector3(target.x, target.y, -1);
				Destroy(emitter, 0.7f);
				LevelData.LimitMove = 0;
			}
		}
		
		// Every special now on the board is added, including those just made, and all of them are
		// destroyed after 0.5 s with moves set to 0.
		foreach (Square s in Instance.squares) {
			if (s != null && s.item != null && s.item.typeCombo != ComboType.normal) {
				lastComboSquare.Add(s);
			}
		}
		LevelData.LimitMove = 0;
		StartCoroutine(DestroyLastBonus(lastComboSquare));
	}
	
	/// <summary>
	/// Waits 0.5 s, then destroys the item on each listed square from last to first, skipping empty
	/// squares.
	/// </summary>
	private IEnumerator DestroyLastBonus(List<Square> arrSquare) {
		yield return new WaitForSeconds(0.5f);
		for (int i = arrSquare.Count - 1; i >= 0; i--) {
			if (arrSquare[i].item != null) {
				arrSquare[i].item.Destroy();
			}
		}
		arrSquare.Clear();
		LevelData.LimitMove = 0;
	}
	
	/// <summary>
	/// False only for a non-buckle square holding an item whose combo is neither normal nor fish. A
	/// null square or a missing item gives true.
	/// </summary>
	private bool CheckNormalOrAnimal(Square square) {
		if (square != null && square.item != null && square.type != SquareType.buckle && square.item.typeCombo != ComboType.normal && square.item.typeCombo != ComboType.fish) {
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// False only for an item whose combo is neither normal, fish nor five. The square type is
	/// ignored.
	/// </summary>
	private bool CheckNormalOrAnimaOrFive(Square square) {
		if (square != null && square.item != null && square.item.typeCombo != ComboType.normal && square.item.typeCombo != ComboType.fish && square.item.typeCombo != ComboType.five) {
			return false;
		}
		return true;
	}
}
