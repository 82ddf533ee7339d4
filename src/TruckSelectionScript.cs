/*
 * Runs the truck selection screen: unlocks trucks 2–5 whose PlayerPrefs keys are set, shows the
 * saved TotalCoins, and sells trucks for coins. A truck button stores the choice in GameManager,
 * loads LevelsScene and asks the AdsCallingScript on the object tagged Calvario for an AdMob
 * interstitial. Back loads MainMenu and alternates Chartboost and AppLovin ads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class TruckSelectionScript : MonoBehaviour
{
	public GameObject Lock1;
	public GameObject Lock2;
	public GameObject Lock3;
	public GameObject Lock4;
	public GameObject Truck2;
	public GameObject Truck3;
	public GameObject Truck4;
	public GameObject Truck5;
	public Text CoinsText;
	public GameObject InsufficientCoinsText;
	/// <summary>
	/// Static, so its value survives scene loads; Ads() cycles it 0 to 1 to 0, making Back presses
	/// alternate Chartboost, then AppLovin.
	/// </summary>
	public static int Counter;
	
	// Use this for initialization
	void Start ()
	{
		// Ownership keys truck2–truck5 count purchases: any value of 1 or more unlocks, and a
		// missing key reads as 0, leaving the lock shown.
		if(PlayerPrefs.GetInt("truck2") >= 1)
		{
			Lock1.SetActive(false);
			Truck2.GetComponent<Button>().interactable = true; 
		}
		if(PlayerPrefs.GetInt("truck3") >= 1)
		{
			Lock2.SetActive(false);
			Truck3.GetComponent<Button>().interactable = true; 
		}
		if(PlayerPrefs.GetInt("truck4") >= 1)
		{
			Lock3.SetActive(false);
			Truck4.GetComponent<Button>().interactable = true; 
		}
		if(PlayerPrefs.GetInt("truck5") >= 1)
		{
			Lock4.SetActive(false);
			Truck5.GetComponent<Button>().interactable = true; 
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Refreshed every frame, so a purchase's new balance appears without other UI calls.
		CoinsText.text = PlayerPrefs.GetInt("TotalCoins").ToString(); 
	}
	/// <summary>
	/// Truck1 needs no purchase; buttons 2–5 become interactable only through Start or a Purchase
	/// method.
	/// </summary>
	public void Truck1Btn()
	{
		GameManager.Instance.Vehicle = 1;
		Application.LoadLevel("LevelsScene");
		GameObject.FindGameObjectWithTag("Calvario").GetComponent<AdsCallingScript>().AdmobCall();
	}
	public void Truck2Btn()
	{
		GameManager.Instance.Vehicle = 2;
		Application.LoadLevel("LevelsScene");
		GameObject.FindGameObjectWithTag("Calvario").GetComponent<AdsCallingScript>().AdmobCall();
	}
	public void Truck3Btn()
	{
		GameManager.Instance.Vehicle = 3;
		Application.LoadLevel("LevelsScene");
		GameObject.FindGameObjectWithTag("Calvario").GetComponent<AdsCallingScript>().AdmobCall();
	}
	public void Truck4Btn()
	{
		GameManager.Instance.Vehicle = 4;
		Application.LoadLevel("LevelsScene");
		GameObject.FindGameObjectWithTag("Calvario").GetComponent<AdsCallingScript>().AdmobCall();
	}
	public void Truck5Btn()
	{
		GameManager.Instance.Vehicle = 5;
		Application.LoadLevel("LevelsScene");
		GameObject.FindGameObjectWithTag("Calvario").GetComponent<AdsCallingScript>().AdmobCall();
	}
	public void BackBtn()
	{
		Application.LoadLevel("MainMenu");
		Ads();
	}
	public void Purchase1()
	{
		// Prices rise by 300 per tier: 300, 600, 900, 1200 for trucks 2–5. With 450 coins this
		// succeeds, leaving 150, and truck2 goes from 0 to 1.
		if(PlayerPrefs.GetInt("TotalCoins") >= 300)
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")- 300);	
			Truck2.GetComponent<Button>().interactable = true; 
			Lock1.SetActive(false);
			PlayerPrefs.SetInt("truck2",PlayerPrefs.GetInt("truck2") + 1);
		}
		else
		{
			// Coins and locks stay unchanged; the message shows for one second.
			StartCoroutine("insufficient");
		}
	}
	public void Purchase2()
	{
		if(PlayerPrefs.GetInt("TotalCoins") >= 600)
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")- 600);	
			Truck3.GetComponent<Button>().interactable = true; 
			Lock2.SetActive(false);
			PlayerPrefs.SetInt("truck3",PlayerPrefs.GetInt("truck3") + 1);
		}
		else
		{
			StartCoroutine("insufficient");
		}
	}
	public void Purchase3()
	{
		if(PlayerPrefs.GetInt("TotalCoins") >= 900)
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")- 900);	
			Truck4.GetComponent<Button>().interactable = true; 
			Lock3.SetActive(false);
			PlayerPrefs.SetInt("truck4",PlayerPrefs.GetInt("truck4") + 1);
		}
		else
		{
			StartCoroutine("insufficient");
		}
	}
	public void Purchase4()
	{
		if(PlayerPrefs.GetInt("TotalCoins") >= 1200)
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")- 1200);	
			Truck5.GetComponent<Button>().interactable = true; 
			Lock4.SetActive(false);
			PlayerPrefs.SetInt("truck5",PlayerPrefs.GetInt("truck5") + 1);
		}
		else
		{
			StartCoroutine("insufficient");
		}
	}
	IEnumerator insufficient()
	{
		InsufficientCoinsText.SetActive(true);
		yield return new WaitForSeconds(1f);
		InsufficientCoinsText.SetActive(false);
	}
	void Ads()
	{
		// Counter values other than 0 or 1 match neither branch, so no ad shows and the counter
		// stays put.
		if (Counter == 0) {
			
			
			GameObject.FindGameObjectWithTag ("Calvario").GetComponent<AdsCallingScript> ().ChartboostCall ();
			Counter++;
			
		} else if (Counter == 1) {
			GameObject.FindGameObjectWithTag ("Calvario").GetComponent<AdsCallingScript> ().ApplovinCall ();
			Counter = 0;
		}
	}
}
