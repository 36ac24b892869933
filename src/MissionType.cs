/// <summary>
/// The mission kinds; each value's number indexes MissionManager.count.
/// </summary>
public enum MissionType
{
	Score,
	Fruit1,
	Fruit2
}
