/*
 * Handles the main menu. Start restores audio volume and time scale, which a paused or finished
 * level can leave at 0. Escape and Exit quit the application, and Play loads the TruckSelection
 * scene. The remaining buttons open store or privacy pages in the browser, most of them after a
 * click sound.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {



		AudioListener.volume=1;
		Time.timeScale = 1;
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();

		}
	}
	public void PrivacyButton()
	{
		Application.OpenURL ("http://studio.example/privacy.html");

	}
	public void PlayBtn()
	{
		GameObject.Find ("ButtonSound").GetComponent<AudioSource> ().Play ();

		Application.LoadLevel ("TruckSelection");
	}
	public void RateUs()
	{	
		GameObject.Find ("ButtonSound").GetComponent<AudioSource> ().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.tankergame");
	}

	public void MoreFun()
	{
		GameObject.Find ("ButtonSound").GetComponent<AudioSource> ().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void Exit()
	{
		GameObject.Find ("ButtonSound").GetComponent<AudioSource> ().Play (); 
		Application.Quit ();
	}
}
