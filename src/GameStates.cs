using UnityEngine;
using System.Collections;
using GameAnalyticsSDK;

public class GameStates : MonoBehaviour
{
	int completed;
	int failed;
	public static int Counter = 0;

	public GameObject LevelCompPanel;
	public GameObject LevelFailPanel;

	void Start ()
	{
		completed = 0;
		failed = 0;
	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	public void LevelComplete ()
	{
		StartCoroutine (Waittocomplete ());
	}

	/// <summary>
	/// Only the first call acts; failed latches, so repeated fail triggers give one panel and one
	/// analytics event.
	/// </summary>
	public void LevelFail ()
	{
		if (failed == 0) {
			Time.timeScale = 0;	
			Handheld.Vibrate ();
			LevelFailPanel.SetActive (true);
			AudioListener.volume = 0;
			FailAds_CompAdd ();

			GameManager.LogProgressionEvent(GAProgressionStatus.Fail , "World_01", "Stage_01", "Current Level is  " + Application.loadedLevel , 0);
		}
		failed = 1;
	}

	IEnumerator Waittocomplete ()
	{
		yield return new WaitForSeconds (2);
		Time.timeScale = 0;	
		LevelCompPanel.SetActive (true);
		AudioListener.volume = 0;



		// completed keeps the coin reward, unlock and analytics to one run per scene, even if
		// LevelComplete is called again.
		if (completed == 0) {
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + 100);

			if (Application.loadedLevelName != "Level20") {
				// opl only rises, so replaying an earlier level never relocks later ones.
				if( PlayerPrefs.GetInt("opl") < Application.loadedLevel )
				{
					PlayerPrefs.SetInt ("opl", Application.loadedLevel);
				}
			}

			Handheld.Vibrate ();
			print ("OK");
			FailAds_CompAdd ();

			completed = 1;

			GameManager.LogProgressionEvent(GAProgressionStatus.Complete , "World_01", "Stage_01", "Current Level is  " + Application.loadedLevel , 0);
		}


	}

	/// <summary>
	/// Static Counter alternates the two ad calls across fails and completions, and keeps its value
	/// across scene loads.
	/// </summary>
	void FailAds_CompAdd ()
	{
		if (Counter == 0) {
			GameObject.FindGameObjectWithTag ("Calvario").GetComponent<AdsCallingScript> ().VungleCall ();
			Counter += 1;
		} else if (Counter == 1) {
			GameObject.FindGameObjectWithTag ("Calvario").GetComponent<AdsCallingScript> ().UnityCall ();
			Counter = 0;
		}
	}
}
