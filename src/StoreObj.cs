using System.Collections.Generic;

/// <summary>
/// The player's coins and owned items; an item's ID is its Booster number.
/// </summary>
[System.Serializable]
public class StoreObj
{
	[System.Serializable]
	public class ItemObj
	{
		public int ID;
		public int Amount;
	}

	public int Gold;
	public List<ItemObj> Items = new List<ItemObj>();
}
