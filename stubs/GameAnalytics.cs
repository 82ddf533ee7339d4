// Stand-in for the GameAnalytics SDK: nothing is sent; each progression event prints what it was asked.
using UnityEngine;

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus
	{
		Undefined,
		Start,
		Complete,
		Fail
	}

	public static class GameAnalytics
	{
		public static void NewProgressionEvent (GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score)
		{
			Debug.Log ("GameAnalytics: progression " + progressionStatus + " " + progression01 + " " + progression02 + " " + progression03);
		}
	}
}
