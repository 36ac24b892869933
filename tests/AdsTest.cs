/*
 * Loads scenes and sends the ad scripts their messages, then checks the gold saved in the store,
 * the banner line written to the log and the logged push notification. Each test starts from a new
 * player whose gold begins at 0.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>Coins from ads, and push notifications.</summary>
public class AdsTest : GameTest
{
	[Fact]
	public void AnInterstitialPaysOneCoinInTheMenusAndFiveInPlayAndTheRewardedVideoFiveGold()
	{
		Load("Loading");
		Assert.DoesNotContain("AdMob: banner", log.ToString());
		Load("MainMenu");
		Assert.Contains("AdMob: banner", log.ToString());
		// Two interstitials in the menus, with 0.2 seconds of play, pay one coin in all.
		Find("AdMob").SendMessage("ShowFullAds");
		Find("AdMob").SendMessage("ShowFullAds");
		Run(0.2f);
		Assert.Equal(1, DataGame.LoadDataLocal().Store.Gold);
		AdMob.requestInterstital("", "");	// an ad ready later, that no call asks to show
		// Over a second with that ad ready but never shown, the gold stays at 1.
		Run(1.1f);
		Assert.Equal(1, DataGame.LoadDataLocal().Store.Gold);
		Load("PlayGame");
		Find("AdMob").SendMessage("ShowFullAds");
		Run(0.2f);
		// In PlayGame one interstitial pays five, so the gold goes from 1 to 6.
		Assert.Equal(6, DataGame.LoadDataLocal().Store.Gold);
		Load("SelectLevel");
		// A skipped rewarded video leaves the gold at 6, and a finished one adds five, making 11.
		Advertisement.result = ShowResult.Skipped;
		Find("UnityAds").SendMessage("btnEarnCoins");
		Advertisement.result = ShowResult.Finished;
		Assert.Equal(6, DataGame.LoadDataLocal().Store.Gold);
		Find("UnityAds").SendMessage("btnEarnCoins");
		Assert.Equal(11, DataGame.LoadDataLocal().Store.Gold);
	}

	[Fact]
	public void NoBannerOnceAdsAreRemoved()
	{
		// RemoveAds is set before the menu loads, so no banner line is logged.
		PlayerPrefs.SetInt("RemoveAds", 1);
		Load("MainMenu");
		Assert.DoesNotContain("AdMob: banner", log.ToString());
	}

	[Fact]
	public void ANotificationThatArrivesIsLogged()
	{
		Load("MainMenu");
		GameThrive.Receive("bonus");
		Assert.Contains("hellobonus", log.ToString());
	}
}
