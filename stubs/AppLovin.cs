// Stand-in for the AppLovin ads SDK: no ad is fetched or shown; each call prints what it was asked.
using UnityEngine;

public static class AppLovin
{
	static bool preloaded;

	public static void InitializeSdk ()
	{
		Debug.Log ("AppLovin: initialise SDK");
	}

	public static void PreloadInterstitial (string zoneId)
	{
		Debug.Log ("AppLovin: preload interstitial");
		preloaded = true;
	}

	public static void ShowInterstitial ()
	{
		if (preloaded)
			Debug.Log ("AppLovin: show interstitial");
	}
}
