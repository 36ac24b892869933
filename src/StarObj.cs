/// <summary>
/// The stars won on a level.
/// </summary>
[System.Serializable]
public class StarObj
{
	public int Level;
	public int Amount;
}
