/// <summary>
/// A board cell, by row and column, that a tutorial level lists.
/// </summary>
[System.Serializable]
public class SquareTutorialObj
{
	public int row;
	public int col;

	public SquareTutorialObj(int row, int col)
	{
		this.row = row;
		this.col = col;
	}
}
