/*
 * Keeps shared game settings on one lazily created instance, and forwards progression events to
 * GameAnalytics after logging each one.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class GameManager
{
	static GameManager instance;

	public int Sounds;
	public int Controls;
	public int Mode;
	public int Vehicle;

	GameManager ()
	{
		
	} 

	public static GameManager Instance {
		get {

			// The instance is created on first access, and the constructor is private, so this is
			// the only instance.
			if (instance == null) {
				instance = new GameManager ();
			}
			return instance;
		}

	}
	public static void LogProgressionEvent(GAProgressionStatus status, string world, string point, string phase, int prize)
	{
		Debug.Log ("Prog:: " + status.ToString () + ":" + phase);
		GameAnalytics.NewProgressionEvent (status, world, point, phase, prize);
	}

}
