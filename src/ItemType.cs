/// <summary>
/// What an item is. 0 to 5 are the six colours that the random fill spawns; the kinds from 6 on never
/// come from the fill: the fruits arrive through a level's ListChooseItem, noeat cannot be matched.
/// </summary>
public enum ItemType
{
	red,
	orange,
	yellow,
	green,
	blue,
	purple,
	fruit1,
	fruit2,
	noeat
}
