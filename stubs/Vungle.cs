// Stand-in for the Vungle ads SDK: no ad is fetched or shown. playAd prints what it was asked and
// raises the start and the end of a completed view, as the SDK would.
using System;
using UnityEngine;

public class AdFinishedEventArgs
{
	public double TimeWatched;
	public double TotalDuration;
	public bool WasCallToActionClicked;
	public bool IsCompletedView;
}

public static class Vungle
{
	public static event Action onAdStartedEvent;
	public static event Action<AdFinishedEventArgs> onAdFinishedEvent;
	public static event Action<bool> adPlayableEvent;
	public static event Action<string> onLogEvent;

	public static void init (string androidAppId, string iosAppId, string windowsAppId)
	{
		Debug.Log ("Vungle: init app " + androidAppId);
	}

	public static void playAd (bool incentivized, string user, int orientation)
	{
		Debug.Log ("Vungle: play ad");
		if (onAdStartedEvent != null)
			onAdStartedEvent ();
		if (onAdFinishedEvent != null)
			onAdFinishedEvent (new AdFinishedEventArgs { IsCompletedView = true });
	}
}
