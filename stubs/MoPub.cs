// Stand-in for the ad SDK's Android bridge (MoPubAndroid, MoPubAdPosition): keeps the banner and
// the interstitial loaded at each screen location, and logs each call instead of showing ads.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only TopLeft is defined in this stub; the SDK's enum has further screen positions.
/// </summary>
public enum MoPubAdPosition { TopLeft }

public static class MoPubAndroid
{
	static bool banner;
	static readonly Dictionary<string, string> interstitials = new Dictionary<string, string>();

	public static void createBanner(string adUnitId, MoPubAdPosition position)
	{
		banner = true;
		Debug.Log("ads: banner " + adUnitId + " created at " + position);
	}

	public static void showBanner(bool shouldShow)
	{
		Debug.Log(banner ? "ads: banner " + (shouldShow ? "shown" : "hidden") : "ads: no banner to show or hide");
	}

	public static void setBannerKeywords(string keywords)
	{
		Debug.Log("ads: banner keywords " + keywords);
	}

	public static void destroyBanner()
	{
		Debug.Log(banner ? "ads: banner destroyed" : "ads: no banner to destroy");
		banner = false;
	}

	public static void requestInterstitialAd(string adUnitId, string location)
	{
		interstitials[location] = adUnitId;
		Debug.Log("ads: interstitial " + adUnitId + " loaded at location " + location);
	}

	public static void showInterstitialAd(string location)
	{
		string adUnitId;
		Debug.Log(interstitials.Remove(location, out adUnitId) ? "ads: interstitial " + adUnitId + " shown at location " + location : "ads: no interstitial loaded at location " + location);
	}

	public static void destroyInterstitialAd(string location)
	{
		interstitials.Remove(location);
		Debug.Log("ads: interstitial at location " + location + " destroyed");
	}

	public static void reportApplicationOpen()
	{
		Debug.Log("ads: application open reported");
	}

	public static void showLogs(bool enable)
	{
		Debug.Log("ads: logs " + (enable ? "on" : "off"));
	}
}
