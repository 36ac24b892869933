/// <summary>
/// An item type that a level brings onto the board, up to amount of them.
/// </summary>
[System.Serializable]
public class ChooseItemObj
{
	public ItemType type;
	public int amount;

	public ChooseItemObj(ItemType type, int amount)
	{
		this.type = type;
		this.amount = amount;
	}
}
