/// <summary>
/// A cell of the level map, saved by number. 0 and 1 are off the board; 2 is the plain playable cell.
/// </summary>
public enum SquareType
{
	none,
	empty,
	normal,
	empty_no_through,
	tree,
	buckle,
	normal_drop_fruit,
	gato,
	gato2
}
