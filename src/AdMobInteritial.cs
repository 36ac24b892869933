using UnityEngine;
using System.Collections;

public class AdMobInteritial : MonoBehaviour {
	public static bool flag_RemoveAds;
	public static bool flag_Interstital = false;
	public static bool isFirtShowFull;

	public void ShowBanner(){
		AdMob.init("YOUR_ANDROID_BANNER_ID", "YOUR_IOS_BANNER_ID");
		if(isTablet()){
			AdMob.createBanner(AdMobBanner.IABBanner, AdMobLocation.TopCenter); 
		}else{
			AdMob.createBanner(AdMobBanner.SmartBannerPortrait, AdMobLocation.TopCenter); 
		}
	}

	public bool isTablet () {
		// Screen height in inches; 3.1 or more counts as a tablet, e.g. 1920 px at 480 dpi gives 4
		// inches.
		float screenHeight = Screen.height / Screen.dpi;
		if (screenHeight < 3.1f) {
			return false;
		} else {
			return true;
		}
	}

	public void HideBanner(){
		AdMob.destroyBanner ();
	}


	// Use this for initialization
	protected void Start () {
		// Keeps this object across scene loads so the banner and its coroutines outlive scene
		// changes.
		DontDestroyOnLoad (gameObject);
		// A stored 1 under "RemoveAds" means ad removal was bought; a missing key reads as 0, so
		// ads stay on.
		if (PlayerPrefs.GetInt ("RemoveAds", 0) == 1) {
			flag_RemoveAds = true;
		} else {
			flag_RemoveAds = false;
			flag_Interstital = true;
			// The loading scene never gets a banner.
			if(Application.loadedLevelName != "Loading"){
				ShowBanner();
			}
		}
	}

	public static void OnDestroy(){
		AdMob.destroyBanner ();
	}

	public void ShowFullAds(){
		AdMob.requestInterstital("YOUR_ANDROID_INTERSTITIAL_ID", "YOUR_IOS_INTERSTITIAL_ID");
		// Short wait before the first readiness check, since the request was only just made. A
		// chain still polling for an earlier call is stopped first, so one call shows one ad.
		StopCoroutine("ShowAdmobFull");
		StartCoroutine("ShowAdmobFull", 0.1f);
	}
	IEnumerator ShowAdmobFull(float time){
		yield return new WaitForSeconds (time);
		if (AdMob.isInterstitalReady()) {
			flag_Interstital = false;
			AdMob.displayInterstital();
			// Coins depend on the scene: 5 in gameplay, 1 in menu or level select, none elsewhere.
			if(Application.loadedLevelName == "PlayGame"){
				StartCoroutine(GamePlay.Instance.increaseCoins(5));
				StopCoroutine("ShowAdmobFull");
			}else if(Application.loadedLevelName == "MainMenu"){
				StartCoroutine(GameInit.increaseCoins(1));
			}else if(Application.loadedLevelName == "SelectLevel"){
				StartCoroutine(GameInit.increaseCoins(1));
			}
		}else{
			// Not ready yet, so it checks again every second until it shows or the next
			// ShowFullAds stops it.
			StartCoroutine("ShowAdmobFull", 1f);
		}
	}

	IEnumerator ShowAdmob(float time){
		yield return new WaitForSeconds (time);
		if(!flag_RemoveAds && AdMob.isInterstitalReady() && flag_Interstital){
			flag_Interstital = false;
			AdMob.displayInterstital();
			yield return new WaitForSeconds(2);
			AdMob.requestInterstital("YOUR_ANDROID_INTERSTITIAL_ID", "YOUR_IOS_INTERSTITIAL_ID");
		}
		// Reschedules itself every half second for as long as this object lives.
		StartCoroutine(ShowAdmob(0.5f));
	}
}
