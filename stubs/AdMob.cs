// Stand-in for the AdMob plugin (banners and interstitial ads): no ad network is reached. It logs each
// call; an interstitial is ready once it has been requested, and displaying it uses it up.
using UnityEngine;

public enum AdMobBanner { IABBanner, SmartBannerPortrait }

public enum AdMobLocation { TopCenter }

public class AdMob
{
	static bool interstitialReady;

	public static void init(string androidBannerId, string iosBannerId) { Debug.Log("AdMob: init " + androidBannerId); }
	public static void createBanner(AdMobBanner type, AdMobLocation placement) { Debug.Log("AdMob: banner " + type + " at " + placement); }
	public static void destroyBanner() { Debug.Log("AdMob: banner removed"); }

	public static void requestInterstital(string androidInterstitialId, string iosInterstitialId)
	{
		Debug.Log("AdMob: interstitial requested");
		interstitialReady = true;
	}

	public static bool isInterstitalReady() { return interstitialReady; }

	public static void displayInterstital()
	{
		Debug.Log("AdMob: interstitial shown");
		interstitialReady = false;
	}
}
