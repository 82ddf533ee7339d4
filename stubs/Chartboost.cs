// Stand-in for the Chartboost ads SDK: no ad is fetched or shown; showInterstitial prints what it was asked.
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLocation
	{
		Default
	}

	public static class Chartboost
	{
		public static void showInterstitial (CBLocation location)
		{
			Debug.Log ("Chartboost: show interstitial at " + location);
		}
	}
}
