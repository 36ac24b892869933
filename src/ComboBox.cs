/// <summary>
/// The test mode's square type picker; the index is a SquareType number.
/// </summary>
public class ComboBox
{
	public int SelectedItemIndex;
}
