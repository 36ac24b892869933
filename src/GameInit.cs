using UnityEngine;
using System.Collections;

/// <summary>
/// The MainMenu scene's game object.
/// </summary>
public class GameInit : MonoBehaviour {

	/// <summary>
	/// Adds coins to the player's store and saves them, as an ad's reward.
	/// </summary>
	public static IEnumerator increaseCoins (int amount) {
		DataGame.Instance.Store.Gold += amount;
		DataGame.Instance.SaveDataLocal();
		yield break;
	}
}
