// Stand-in for the AdColony ads SDK: no ad is fetched or shown. Configure, request and show print what
// they were asked, and raise the callbacks that the SDK would raise.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AdColony
{
	public enum AdOrientationType
	{
		AdColonyOrientationAll
	}

	public enum AdsIAPEngagementType
	{
		AUTOMATIC
	}

	public class UserMetadata
	{
		public int Age;
		public string Gender;
		public List<string> Interests;
		public double Latitude;
		public double Longitude;
		public string ZipCode;
		public int HouseholdIncome;
		public string MaritalStatus;
		public string EducationLevel;

		public void SetMetadata (string key, string value)
		{
		}
	}

	public class AppOptions
	{
		public string UserId;
		public AdOrientationType AdOrientation;
		public UserMetadata Metadata;

		public void SetOption (string key, string value)
		{
		}
	}

	public class AdOptions
	{
		public bool ShowPrePopup;
		public bool ShowPostPopup;
	}

	public class InterstitialAd
	{
		public bool Expired;
	}

	public static class Ads
	{
		public static event Action<InterstitialAd> OnRequestInterstitial;
		public static event Action<InterstitialAd> OnClosed;
		public static event Action<InterstitialAd> OnExpiring;
		public static event Action<InterstitialAd, string, AdsIAPEngagementType> OnIAPOpportunity;
		public static event Action<string, bool, string, int> OnRewardGranted;
		public static event Action<string, string> OnCustomMessageReceived;
		static bool configured;

		public static void Configure (string appId, AppOptions appOptions, params string[] zoneIds)
		{
			Debug.Log ("AdColony: configure app " + appId);
			configured = true;
		}

		public static void RequestInterstitialAd (string zoneId, AdOptions adOptions)
		{
			Debug.Log ("AdColony: request interstitial in zone " + zoneId);
			// Raises the loaded callback at once, inside the call; the AdColony SDK raises it
			// later, once an ad has loaded.
			if (configured && OnRequestInterstitial != null)
				OnRequestInterstitial (new InterstitialAd ());
		}

		public static void ShowAd (InterstitialAd ad)
		{
			Debug.Log ("AdColony: show interstitial");
			// Closes at once; the SDK raises OnClosed only after the shown ad is closed.
			if (OnClosed != null)
				OnClosed (ad);
		}
	}
}
