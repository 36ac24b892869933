using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsImplement : MonoBehaviour {

	
	public UnityAdsImplement()
	{
	}

	// Use this for initialization
	void Awake () {
		
		
		if (Advertisement.isSupported) {
			Advertisement.allowPrecache = true; 
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		} else {
			Debug.Log("Platform not supported");
		}
	}

	public void btnEarnCoins() {
		
		ShowOptions ops= new ShowOptions();
		ops.pause = true;
		// Coins only for a video watched to the end, not for one skipped or failed.
		ops.resultCallback = (result)=>{
			if (result == ShowResult.Finished) {
				addCoinsToPlayer();
			}
			Debug.Log (result.ToString());
		};
		Advertisement.Show(null, ops);
	}

	void addCoinsToPlayer()
	{
		// Saved straight away so the reward survives the app closing.
		DataGame.Instance.Store.Gold +=5;
		DataGame.Instance.SaveDataLocal();
	}

}
