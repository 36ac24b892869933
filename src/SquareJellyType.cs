/// <summary>
/// Jelly under a cell; each item cleared on it takes it down one level.
/// </summary>
public enum SquareJellyType
{
	No,
	jelly1,
	jelly2
}
