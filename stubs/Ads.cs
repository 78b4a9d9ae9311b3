// Stand-in for the ad services (the engine's video ads, AdManager's banner and interstitial, HeyZapAdscCall's video):
// no ad network here, so they show nothing and print what they were asked.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show () => Console.WriteLine ("ads: video");
	}
}

public class AdManager
{
	public static readonly AdManager Instance = new AdManager ();
	bool bannerShown;

	// Set by GameManager.remove_ads once the remove-ads item is bought.
	static bool Removed => PlayerPrefs.GetInt ("RemoveAds") == 1;

	public void ShowAdMobBanner ()
	{
		if (!bannerShown && !Removed)
			Console.WriteLine ("ads: banner shown");
		bannerShown = !Removed;
	}

	public void HideAdMobBanner ()
	{
		if (bannerShown)
			Console.WriteLine ("ads: banner hidden");
		bannerShown = false;
	}

	public void ShowAdMobInterstitial ()
	{
		if (!Removed)
			Console.WriteLine ("ads: interstitial");
	}
}

public class HeyZapAdscCall
{
	public static readonly HeyZapAdscCall Instance = new HeyZapAdscCall ();

	public void ShowUnityAd () => UnityEngine.Advertisements.Advertisement.Show ();
}
