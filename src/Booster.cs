/// <summary>
/// Boosters. The numbers are the store item IDs, and the names the sprite names of their buttons.
/// </summary>
public enum Booster
{
	No,
	ItemFive,
	ItemFourX,
	ItemFish,
	ItemSwitch = 4,
	ItemDestroy = 5,
	ItemAddMove = 6
}
