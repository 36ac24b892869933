namespace com.mivalia.user
{
	/// <summary>
	/// The player's lives, and when the countdown to the next one began ("" when none runs).
	/// </summary>
	[System.Serializable]
	public class HeartObj
	{
		public int Amount = 5;
		public string Time = "";
	}
}
