using UnityEngine;

/// <summary>
/// Convenience wrapper around MoPubAndroid.
/// 
/// You can display an interstitial, a banner or ask for an ad to be preloaded from the server.
/// 
/// The banner can be shown and hidden with the same call using hideBanner(bool).
/// 
/// Banners can be anchored to the top or the bottom of the screen.
/// </summary>
public class MoPubAds {
	
	
	// change these ids to your ad unit ids provided by MoPub
	public static string _bannerAdUnitId = "YOUR_BANNER_AD_UNIT_ID";
	public static string _interstitialOnStartId = "";
	public static string _interstitialOnSelectionId ="YOUR_SELECTION_INTERSTITIAL_AD_UNIT_ID";
	public static string _interstitialOnGpEndId = "YOUR_GAMEPLAY_END_INTERSTITIAL_AD_UNIT_ID";
	
	public static string _interstitialOnExit = "";
	public static string _interstitialOnPause = "";
	public static string _interstitialOnExtra1 = "";
	public static string _interstitialOnExtra2 = "";
	public static string _interstitialOnExtra3 = "";
	public static string _interstitialOnExtra4 = "";
	public static string _interstitialOnDefault = "";
	
	/// <summary>
	/// Screen location keys, passed as adLocation to loadAd, showAd and destroyAd. Keep each value
	/// distinct so every screen addresses its own full-screen ad.
	/// </summary>
	public static string _locDefault = "0";
	public static string _locMainMenuScene = "1";
	public static string _locSelectionScene = "2";
	public static string _locGameOver = "3";
	public static string _locGamePause = "4";
	public static string _locGameExit = "5";		
	public static string _locExtra1 = "6";
	public static string _locExtra2 = "7";	
	public static string _locExtra3 = "8";
	public static string _locExtra4 = "9";
	
	/// <summary>
	/// Set by the first initBanner call, so the banner is created only once.
	/// </summary>
	static bool bannerInit = false;
	
	/// <summary>
	/// Only the first call creates a banner. Later calls do nothing, even with another ad unit id
	/// or position, since bannerInit is never reset in this class.
	/// </summary>
	public static void initBanner(string adUnitId, MoPubAdPosition position)
	{
		if(!bannerInit)
		{
			bannerInit = true;
			MoPubAndroid.createBanner(adUnitId, position);
		}
		
	}
	
	/// <summary>
	///  NOTE: initBanner must have been called before using the banner.
	/// 
	/// Hides the banner when shouldHide is true, otherwise shows it.
	/// </summary>
	public static void hideBanner(bool shouldHide) {
		MoPubAndroid.showBanner(!shouldHide);
		
	}
	
	public static void setBannerKeywords(string keywords) {
		MoPubAndroid.setBannerKeywords(keywords);
	}
	
	public static void destroyBanner()
	{
		MoPubAndroid.destroyBanner();
	}
	
	/// <summary>
	/// The adLocation given here is the key that showAd and destroyAd later use to reach this ad.
	/// </summary>
	public static void loadAd(string adUnitId, string adLocation)
	{
		MoPubAndroid.requestInterstitialAd(adUnitId, adLocation);
	}
	
	public static void showAd(string adUnitId, string adLocation)
	{
		MoPubAndroid.showInterstitialAd(adLocation);
	}
	public static void destroyAd(string adLocation)
	{
		MoPubAndroid.destroyInterstitialAd(adLocation);
	}
	
	public static void reportApplicationOpen() {
		MoPubAndroid.reportApplicationOpen();
	}
	
	public static void showLogs(bool enable)
	{
		MoPubAndroid.showLogs(enable);
	}

}
