/*
 * Counts time down each frame and shows it as mm:ss, so 125.7 shows as 02:05. At zero or below it
 * shows 00:00 and asks GameStates to fail the level two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;


public class timerscript : MonoBehaviour {
	public float time;
	public Text timetext;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		time -= Time.deltaTime;
		
		int minutes  = (int) time / 60 ;
		int seconds =  (int) time % 60;	
		if (time > 0) {
			timetext.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
		} else {
						timetext.text = "00:00";
			Invoke ("End", 2f);
						
				}
		
	}

	void End()
	{
		GameObject.Find ("RCCCanvas").GetComponent<GameStates> ().LevelFail ();
	}

}
