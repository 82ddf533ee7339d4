/*
 * When this collider enters a trigger tagged TrailerPoint, a coroutine swaps the placeholder tank
 * for the real truck behind a brief fade image. It then disables the timerscript on RCCCanvas and
 * schedules End.
 */
using UnityEngine;
using System.Collections;

public class TruckAttachingScript : MonoBehaviour
{
	public GameObject DummyTank;
	public GameObject OrgTruck;
	public GameObject FadeImg;
	public GameObject DestinationPoint;

	public TruckAttachingScript()
	{
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "TrailerPoint") {
			print ("TruckAttachingScript : Trailer Attached");
			StartCoroutine (fade ());

		}
	}

	/// <summary>
	/// Swap happens at 0.5 s, fade clears at 1.0 s, and End runs 4 s later.
	/// </summary>
	IEnumerator fade()
	{
		yield return new WaitForSeconds (0.5f);
		FadeImg.SetActive (true);
		DummyTank.SetActive (false);
		OrgTruck.SetActive (true);

		yield return new WaitForSeconds (0.5f);
		FadeImg.SetActive (false);
		GameObject.Find ("RCCCanvas").GetComponent<timerscript> ().enabled = false;
		Invoke ("End", 4f);
	}

	void End()
	{
		// Scene index 1 completes the level; other scenes reveal a destination instead.
		if (Application.loadedLevel == 1) 
		{
			GameObject.Find("RCCCanvas").GetComponent<GameStates>().LevelComplete();

		}
		else
		{
			DestinationPoint.SetActive(true);
		}
	}
}
