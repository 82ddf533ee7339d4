/*
 * Runs the level-select screen. On start it restores audio and time scale, then unlocks level
 * buttons up to the saved opl value, which GameStates raises to a level's build index when that
 * level is completed. Each level handler loads the scene with that build index and shows the
 * loading overlay. Escape and Back return to the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelsSceneScript : MonoBehaviour {

	public GameObject[] levels;


	public GameObject Loading;
	// Use this for initialization
	void Start () {

		AudioListener.volume=1;
		Time.timeScale=1;




		// The bound is inclusive. With no saved key, GetInt returns 0 and only levels[0] is
		// usable, while opl 3 unlocks levels[0] to levels[3]. The levels array needs at least opl
		// + 1 entries.
		for (int i = 0; i <= (PlayerPrefs.GetInt ("opl")); i++)
		{
			levels [i].GetComponent<Button> ().interactable = true;

		}
	}

	// Update is called once per frame
	void Update () {


				if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel ("MainMenu");
			
				}
	}

	public void Level1()
	{
		// The scene loads on the next frame, so activating Loading after this call still takes
		// effect.
		Application.LoadLevel (1);
		Loading.SetActive (true);
	}
	public void Level2()
	{
		Application.LoadLevel (2);
		Loading.SetActive (true);
	}
	public void Level3()
	{
		Application.LoadLevel (3);
		Loading.SetActive (true);
	}
	public void Level4()
	{
		Application.LoadLevel (4);
		Loading.SetActive (true);
	}
	public void Level5()
	{
		Application.LoadLevel (5);
		Loading.SetActive (true);
	}
	public void Level6()
	{
		Application.LoadLevel (6);
		Loading.SetActive (true);
	}
	public void Level7()
	{
		Application.LoadLevel (7);
		Loading.SetActive (true);
	}
	public void Level8()
	{
		Application.LoadLevel (8);
		Loading.SetActive (true);
	}
	public void Level9()
	{
		Application.LoadLevel (9);
		Loading.SetActive (true);
	}
	public void Level10()
	{
		Application.LoadLevel (10);
		Loading.SetActive (true);
	}
	public void Level11()
	{
		Application.LoadLevel (11);
		Loading.SetActive (true);
	}
	public void Level12()
	{
		Application.LoadLevel (12);
		Loading.SetActive (true);
	}
	public void Level13()
	{
		Application.LoadLevel (13);
		Loading.SetActive (true);
	}
	public void Level14()
	{
		Application.LoadLevel (14);
		Loading.SetActive (true);
	}
	public void Level15()
	{
		Application.LoadLevel (15);
		Loading.SetActive (true);
	}
	public void Level16()
	{
		Application.LoadLevel (16);
		Loading.SetActive (true);
	}
	public void Level17()
	{
		Application.LoadLevel (17);
		Loading.SetActive (true);
	}
	public void Level18()
	{
		Application.LoadLevel (18);
		Loading.SetActive (true);
	}
	public void Level19()
	{
		Application.LoadLevel (19);
		Loading.SetActive (true);
	}
	public void Level20()
	{
		Application.LoadLevel (20);
		Loading.SetActive (true);
	}
	public void Back()
	{
		Application.LoadLevel("MainMenu");
		Loading.SetActive (true);
		// Also requests an ad through AdsCallingScript before leaving.
		GameObject.FindGameObjectWithTag ("Calvario").GetComponent<AdsCallingScript> ().ChartboostCall ();

	}
}
