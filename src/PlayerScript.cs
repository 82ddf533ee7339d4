/*
 * Handles parking the truck in its target zones. While the truck stays inside a trigger tagged
 * FuelStop, PumpStop or Destination, the Parking_Image fill grows, and leaving any of these zones
 * resets it to zero. Once the fill is full, the zone is destroyed, the rigidbody turns kinematic,
 * the countdown on RCCCanvas is disabled, and End later asks GameStates to complete the level;
 * parked keeps this to a single time. Only FuelStop also runs FillingTruck, which fades out, moves
 * the truck to FillingPoint and shows the oil package.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour 
{
	public GameObject OilPackage;
	public GameObject FillingPoint;
	public Image Parking_Image;
	public GameObject fade_image;

	int parked;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "FuelStop")
		{
			if(Parking_Image.GetComponent<Image>().fillAmount< 1)
			{
				print ("PlayerScript : Truck Triggs With FuelStop");
				// OnTriggerStay runs once per physics step, so this adds 0.1 per simulated second,
				// and an empty bar fills after about 10 seconds inside the zone.
				Parking_Image.GetComponent<Image>().fillAmount += 0.1f * Time.deltaTime;
			}
			// fillAmount is clamped to 1, so the exact equality holds once the bar overshoots;
			// parked latches so completion runs once.
			if(Parking_Image.GetComponent<Image>().fillAmount==1 && parked==0)
			{
				print ("PlayerScript : ParkingCompleted");
				Destroy (other.gameObject);
				StartCoroutine (FillingTruck());
				Destroy (Parking_Image.GetComponent<Image>());
				// Making the rigidbody kinematic keeps physics from moving the truck while End is
				// pending.
				gameObject.GetComponent<Rigidbody> ().isKinematic = true;
				GameObject.Find ("RCCCanvas").GetComponent<timerscript> ().enabled = false;
				// This 3 second delay, against 2 for the other zones, outlasts the 1.5 second fade
				// and move in FillingTruck.
				Invoke ("End",3);
				parked = 1;
			}
		}

		if (other.gameObject.tag == "PumpStop")
		{
			if(Parking_Image.GetComponent<Image>().fillAmount< 1)
			{
				print ("PlayerScript : Truck Triggs With PumpStop");
				Parking_Image.GetComponent<Image>().fillAmount += 0.1f * Time.deltaTime;
			}
			if(Parking_Image.GetComponent<Image>().fillAmount==1 && parked==0)
			{
				print ("PlayerScript : ParkingCompleted");
				Destroy (other.gameObject);
				Destroy (Parking_Image.GetComponent<Image>());
				gameObject.GetComponent<Rigidbody> ().isKinematic = true;
				GameObject.Find ("RCCCanvas").GetComponent<timerscript> ().enabled = false;
				Invoke ("End",2);
				parked = 1;
			}
		}

		if (other.gameObject.tag == "Destination")
		{
			if(Parking_Image.GetComponent<Image>().fillAmount< 1)
			{
				print ("PlayerScript : Truck Triggs With Destination");
				Parking_Image.GetComponent<Image>().fillAmount += 0.1f * Time.deltaTime;
			}
			if(Parking_Image.GetComponent<Image>().fillAmount==1 && parked==0)
			{
				print ("PlayerScript : Destination");
				Destroy (other.gameObject);
				Destroy (Parking_Image.GetComponent<Image>());
				gameObject.GetComponent<Rigidbody> ().isKinematic = true;
				GameObject.Find ("RCCCanvas").GetComponent<timerscript> ().enabled = false;
				Invoke ("End",2);
				parked = 1;
			}
		}
	}

	public void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "FuelStop")
		{
			print ("PlayerScript : Truck Exits From FuelStop");
			// Progress does not carry over, so the truck must stay inside until the bar fills.
			Parking_Image.GetComponent<Image>().fillAmount=0;
		}

		if (other.gameObject.tag == "PumpStop")
		{
			print ("PlayerScript : Truck Exits From FuelStop");
			Parking_Image.GetComponent<Image>().fillAmount=0;
		}

		if (other.gameObject.tag == "Destination")
		{
			print ("PlayerScript : Truck Exits From FuelStop");
			Parking_Image.GetComponent<Image>().fillAmount=0;
		}
	}

	void End()
	{
		// LevelComplete then waits 2 more seconds before showing the panel.
		GameObject.Find ("RCCCanvas").GetComponent<GameStates> ().LevelComplete ();
	}

	IEnumerator FillingTruck()
	{		
		fade_image.SetActive (true);
			yield return new WaitForSeconds (1.5f);
			gameObject.transform.position = FillingPoint.transform.position;
			gameObject.transform.rotation = FillingPoint.transform.rotation;
			fade_image.SetActive (false);
			OilPackage.SetActive (true);
	}
}
