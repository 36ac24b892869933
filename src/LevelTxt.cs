/// <summary>
/// A level file that the game holds.
/// </summary>
public class LevelTxt
{
	public int Level;
}
