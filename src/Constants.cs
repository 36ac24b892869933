/// <summary>
/// Holds shared constants: purchase payload tags, the per-platform banner and interstitial ad unit
/// IDs, and store product entries that each pair a product ID string with an integer amount.
/// </summary>
public static class Constants
{
	//Payload constants
	public const string CONSUMABLE_PAYLOAD = "consume";
	public const string NON_CONSUMABLE_PAYLOAD = "nonconsume";
	/// <summary>
	/// The same ad unit ID strings are also written out directly in the calls in AdMobInteritial,
	/// so changing them here leaves those calls unchanged.
	/// </summary>
	public const string AndroidBannerId = "YOUR_ANDROID_BANNER_ID";
	public const string AndroidInterstitalId = "YOUR_ANDROID_INTERSTITIAL_ID";

	public const string IosBannerId = "YOUR_IOS_BANNER_ID";
	public const string IosInterstitialId = "YOUR_IOS_INTERSTITIAL_ID";

	public static Products product1 = new Products("com.visionary.taxi.driver.king.2000", 2000);
	public static Products product2 = new Products("com.visionary.taxi.driver.king.10000", 10000);
	public static Products product3 = new Products("com.visionary.taxi.driver.king.50000", 50000);
	public static Products product4 = new Products("com.visionary.taxi.driver.king.50000", 50000);
	public static Products product5 = new Products("com.visionary.taxi.driver.king.50000", 50000);
	/// <summary>
	/// Each Android entry's amount matches the number at the end of its ID; for example, coin200
	/// pairs with 200.
	/// </summary>
	public static Products productAndroid1 = new Products("com.candy.gold.melnotia.coin50", 50);
	public static Products productAndroid2 = new Products("com.candy.gold.melnotia.coin100", 100);
	public static Products productAndroid3 = new Products("com.candy.gold.melnotia.coin200", 200);
	public static Products productAndroid4 = new Products("com.candy.gold.melnotia.coin500", 500);
	public static Products productAndroid5 = new Products("com.candy.gold.melnotia.coin1000", 1000);
}
