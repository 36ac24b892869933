using UnityEngine;

/// <summary>
/// An item's input: NGUI sends the press on the item's object here.
/// </summary>
public class ItemObject : MonoBehaviour
{
	public Item itemScript;

	void OnPress (bool isPressed)
	{
		if (isPressed) {
			GamePlay.Instance.PressItem(itemScript);
		}
	}
}
