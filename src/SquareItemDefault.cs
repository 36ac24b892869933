/// <summary>
/// An item that a level places on a cell before the random fill.
/// </summary>
[System.Serializable]
public class SquareItemDefault
{
	public int row;
	public int col;
	public ItemType type;
	public ComboType combo;

	public SquareItemDefault(int row, int col, ItemType type, ComboType combo)
	{
		this.row = row;
		this.col = col;
		this.type = type;
		this.combo = combo;
	}
}
