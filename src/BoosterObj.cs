/// <summary>
/// A serializable holder for a single Booster value.
/// </summary>
[System.Serializable]
public class BoosterObj
{
	public Booster type;
}
