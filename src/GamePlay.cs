using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Plays a level in the PlayGame scene: loads it onto the board, takes the player's swaps, shows the
/// moves left and the score, and ends the level in a win or a loss.
/// </summary>
public class GamePlay : MonoBehaviour {
	public static GamePlay Instance;
	public static int currentLevel = 1;

	public Item itemMove1;
	public Item itemMove2;
	public Item selectedItem;
	public bool isBlockedInput;
	public bool Test;
	public SquareObject SquareChange;
	public ComboBox comboBoxControlSquareType = new ComboBox();
	public int explosionCount;
	public int countEatSequent;
	/// <summary>
	/// The move the hint shows, empty when none is shown.
	/// </summary>
	public List<Item> hintItems = new List<Item>();
	public UILabel scoreLabel;
	public GameObject winPopup;
	public GameObject losePopup;
	bool finished;

	public bool BoosterItemDestroy {
		get { return DataGame.currentItemOnPlay == Booster.ItemDestroy; }
	}

	void Awake () {
		Instance = this;
	}

	void Start () {
		LevelData.LoadDataFromLocal(currentLevel);
		Map.Instance.LoadMap(LevelData.map);
	}

	void Update () {
		GameObject.Find("MoveNumber").GetComponent<UILabel>().text = LevelData.LimitMove.ToString();
		scoreLabel.text = MissionManager.Instance.count[(int)MissionType.Score].ToString();
	}

	public void BlockInput (bool block) {
		isBlockedInput = block;
	}

	/// <summary>
	/// A press on an item: the first selects it, a press on a neighbour then swaps the two. With the
	/// destroy booster the press clears the item instead.
	/// </summary>
	public void PressItem (Item item) {
		if (isBlockedInput || finished) {
			return;
		}
		if (BoosterItemDestroy) {
			DataGame.currentItemOnPlay = Booster.No;
			item.Destroy();
			Map.Instance.StartCoroutine(Map.Instance.MoveItemReGenItem(0.2f));
			return;
		}
		if (selectedItem == null || Mathf.Abs(item.row - selectedItem.row) + Mathf.Abs(item.col - selectedItem.col) != 1 || !item.staySquare.CanMoveItemOut() || !selectedItem.staySquare.CanMoveItemOut()) {
			selectedItem = item;
			return;
		}
		itemMove1 = selectedItem;
		itemMove2 = item;
		selectedItem = null;
		StartCoroutine(SwapItems());
	}

	/// <summary>
	/// Two specials, or a five, make a super combine; else a run made by the swap uses a move, and a swap
	/// that makes none is taken back.
	/// </summary>
	IEnumerator SwapItems () {
		BlockInput(true);
		UnHint();
		itemMove1.RestoreMoveItem(itemMove2);
		yield return new WaitForSeconds(0.25f);
		if ((itemMove1.typeCombo != ComboType.normal && itemMove2.typeCombo != ComboType.normal) || itemMove1.typeCombo == ComboType.five || itemMove2.typeCombo == ComboType.five) {
			Map.Instance.SuperCombine(itemMove2);
		} else if (Map.Instance.CheckCombine()) {
			LevelData.LimitMove--;
		} else {
			Map.Instance.SwapBack(itemMove2);
		}
	}

	public void UnHint () {
		hintItems = new List<Item>();
	}

	/// <summary>
	/// On a settled board: shows a move that makes a run and lets the player play, or reshuffles when no
	/// move is left.
	/// </summary>
	public void FindHintItems () {
		List<Item> nextMove = Map.Instance.FindNextMove();
		if (nextMove.Count == 0) {
			Map.Instance.ReGenItems();
			return;
		}
		BlockInput(false);
		if (Map.Instance.checkHintItem(nextMove)) {
			hintItems = nextMove;
		}
	}

	/// <summary>
	/// Every mission met: moves left first become the last bonus, then the level is won. Moves used up
	/// with a mission unmet lose it.
	/// </summary>
	public void CheckWin (bool combo) {
		if (finished) {
			return;
		}
		if (MissionManager.Instance.CheckMissionsDone()) {
			if (Map.Instance.bLastBonus == 1 && LevelData.LimitMove > 0) {
				BlockInput(true);
				Map.Instance.lastBonus(LevelData.LimitMove);
			} else if (Map.Instance.bLastBonus != 2) {
				Win();
			}
		} else if (LevelData.LimitMove <= 0) {
			finished = true;
			BlockInput(true);
			losePopup.SetActive(true);
		}
	}

	/// <summary>
	/// One star for each of TargetStar[0..2] that the score reaches; the best stars and the next level are
	/// saved.
	/// </summary>
	void Win () {
		finished = true;
		BlockInput(true);
		int stars = 0;
		for (int i = 0; i < 3; i++) {
			if (MissionManager.Instance.count[(int)MissionType.Score] >= LevelData.TargetStar[i]) {
				stars++;
			}
		}
		StarObj star = DataGame.Instance.Star.Find(obj => obj.Level == currentLevel);
		if (star == null) {
			star = new StarObj();
			star.Level = currentLevel;
			DataGame.Instance.Star.Add(star);
		}
		star.Amount = Mathf.Max(star.Amount, stars);
		DataGame.Instance.LevelMax = Mathf.Max(DataGame.Instance.LevelMax, currentLevel + 1);
		DataGame.Instance.SaveDataLocal();
		winPopup.SetActive(true);
		winPopup.GetComponent<UILabel>().text = stars.ToString();
	}

	public IEnumerator increaseCoins (int amount) {
		return GameInit.increaseCoins(amount);
	}
}
