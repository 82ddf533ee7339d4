/*
 * Handles the buttons inside a level. Pause sets time scale and audio volume to 0, shows the pause
 * panel and disables the countdown on the RCCCanvas object, and resume undoes each of these steps.
 * The other buttons play a click sound and then load a scene. Ok and Help play the objective
 * popup's down or up animation and swap which of the two buttons is shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;
using UnityEngine.UI;

public class GamePlayButtons : MonoBehaviour {


	public static int Counter = 0;

	public GameObject MapCam;

	public GameObject GamePlayer;

	public GameObject PausePanel;

	public GameObject PopUp ;
	public GameObject Help ;
	public GameObject Ok ;


	// Use this for initialization
	void Start () {
		AudioListener.volume = 1;
		// Time scale is global and survives scene loads, so without this a level reached after a
		// pause would start frozen.
		Time.timeScale=1;

		MapCam.SetActive ( true );
		GameManager.LogProgressionEvent(GAProgressionStatus.Start , "World_01", "Stage_01", "Current Level is  " + Application.loadedLevel , 0);
	}

	// Update is called once per frame
	void Update () {
	
	}


	public void PauseBtn()
	{
		Time.timeScale = 0;
		PausePanel.SetActive (true);
		AudioListener.volume=0;
		GameObject.Find ("RCCCanvas").GetComponent<timerscript> ().enabled = false;

		// The ad request goes through AdsCallingScript on the object tagged Calvario, which must
		// be present in the scene.
		GameObject.FindGameObjectWithTag ("Calvario").GetComponent<AdsCallingScript> ().AdmobCall ();
	}
	public void ResumeBtn()
	{
		GameObject.Find ("ButtonSound").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		PausePanel.SetActive (false);
		GameObject.Find ("RCCCanvas").GetComponent<timerscript> ().enabled = true;
		AudioListener.volume =1;
	}

	public void NextBtn()
	{
		GameObject.Find ("ButtonSound").GetComponent<AudioSource> ().Play ();

		print ("hfy");
		SceneManager.LoadScene ("LevelsScene");

	}
	public void ReplayBtn()
	{
		GameObject.Find ("ButtonSound").GetComponent<AudioSource> ().Play ();

		SceneManager.LoadScene ("LevelsScene");
	}

	public void MainMenuBtn()
	{
		GameObject.Find ("ButtonSound").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		SceneManager.LoadScene ("MainMenu");
	}

	public void OKBtn()
	{
		Handheld.Vibrate ();
		Time.timeScale = 1;
		PopUp.GetComponent<Animator>().Play("ObjectiveDown");
		Ok.SetActive (false);
		Help.SetActive (true);
	}
	public void HelpBtn()
	{
		Handheld.Vibrate ();
		Time.timeScale = 1;
		PopUp.GetComponent<Animator>().Play("ObjectiveUp");
		Ok.SetActive (true);
		Help.SetActive (false);
	}

	IEnumerator starting()
	{
		yield return new WaitForSeconds (5f+0.5f);
	}
}
