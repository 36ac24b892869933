/// <summary>
/// Three values; Scenes builds one editor palette entry for each.
/// </summary>
public enum GameMode
{
	Score,
	Score_BlockTarget,
	Fall_Fruit
}
