/*
 * Links a map square's view to its `Square` script and handles presses on it. A press acts in one
 * of three modes, checked in this order: the destroy booster, the square-type test mode, and the
 * map editor. In the Inspector, setting `test` applies `testType` to the square and rebuilds its
 * objects.
 */
using UnityEngine;

public class SquareObject : MonoBehaviour
{
	public Square squareScript;
	public SquareType testType = SquareType.normal;
	public bool test = false;

	public UIAtlas atlasSquare = null;
	public UIAtlas atlasItem = null;

	/// <summary>
	/// Seeds `testType` from the square so a test toggle only changes something after a new type is
	/// picked.
	/// </summary>
	void Start ()
	{
		if (squareScript != null) {
			testType = squareScript.type;
		}
	}
	
	void Update ()
	{
		// `test` is cleared before the type is compared, so one toggle applies the type only once.
		if (test == true) {
			test = false;
			if (testType != squareScript.type) {
				squareScript.type = testType;
				// The old objects are removed before the new ones are loaded, so the square is
				// rebuilt for the new type.
				squareScript.RemoveAllObjects (true);
				squareScript.LoadObjects (false);
			}

		}
	}

	void FixedUpdate ()
	{
		var s = DataGame.Instance.LevelsTxt.Find (obj => obj.Level == GamePlay.currentLevel);
	}

	void OnPress (bool isPressed)
	{
		if (isPressed) {
			// Booster mode returns even when the square holds an item, so no other mode handles
			// that press.
			if (GamePlay.Instance.BoosterItemDestroy) {
				if (squareScript.item == null) {
					squareScript.DestroyBooster ();
					
				}
				
				return;
			}
			// Records this square for the type combo box and shows its current type in it, on
			// empty squares only.
			if (isPressed && GamePlay.Instance.Test) {
				if (squareScript.item == null) {
					GamePlay.Instance.SquareChange = this;
					GamePlay.Instance.comboBoxControlSquareType.SelectedItemIndex = (int)testType;
				}
				return;
			}
			if (isPressed && MapEditor.Instance != null) {
				// Squares on the outer row or column are ignored, so the editor never changes the
				// border.
				if (squareScript.row == 0 || squareScript.col == 0 || squareScript.row == Map.maxRow - 1 || squareScript.col == Map.maxCol - 1) {
					return;
				}
				
				MapEditor.Instance.ClickOnSquare (squareScript);
			}
		}
	}
}
