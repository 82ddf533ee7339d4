// Stand-in for the AdMob ads component on the Calvario object: no ad is fetched or shown; it prints so.
using UnityEngine;

public class AdmobAds : MonoBehaviour
{
	public void ShowInterstitial ()
	{
		Debug.Log ("AdMob: show interstitial");
	}
}
