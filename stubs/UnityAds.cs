// Stand-in for Unity Ads (UnityEngine.Advertisements): always ready; no ad is fetched or shown, Show prints so.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady ()
		{
			return true;
		}

		public static void Show ()
		{
			Debug.Log ("Unity Ads: show ad");
		}
	}
}
