/// <summary>
/// A level's goal for one MissionType; 0 means the level has none.
/// </summary>
public class MissionObj
{
	public int amount;
}
