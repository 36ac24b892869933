/// <summary>
/// The special an item has turned into; normal (0) is a plain item.
/// </summary>
public enum ComboType
{
	normal,
	four_vertical,
	four_horizontal,
	x,
	five,
	fish
}
