using UnityEngine;
using System.Collections.Generic;
using AdColony;

/// <summary>
/// Starts the ad SDKs and offers one call per network; other scripts reach it through the object
/// tagged Calvario.
/// </summary>
public class AdsCallingScript : MonoBehaviour 
{
	bool IsAdInitialized;
	bool IsAdAvailable ;
	InterstitialAd Ad;
	public  string AdcolonyApp_ID_Android;
	public  string AdcolonyZone_ID_Android;
	
	public  string AdcolonyApp_ID_IOS;
	public  string AdcolonyZone_ID_IOS;

	public string Vungle_Id_Android;
	public string Vungle_Id_IOS;
	void Start()
	{
		AppLovin.InitializeSdk ();

		// Preloads an AppLovin interstitial so that ApplovinCall has one to show later.
		AppLovin.PreloadInterstitial(null);

		Vungle.init( Vungle_Id_Android, Vungle_Id_IOS, string.Empty );
		initializeEventHandlers();
		adColonyAdInitialization ();
		
		// AdColony is configured 5 seconds after Start and an interstitial is requested 5 seconds
		// after that, so no AdColony ad can be ready for about 10 seconds.
		Invoke ("Configure_Adcolony_Ad",5f);
	}
	void Update()
	{
	}
	public void AdmobCall()
	{
		
		
		gameObject.GetComponent<AdmobAds>().ShowInterstitial();

	}
	public void ChartboostCall()
	{
		
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
	}
	public void UnityCall()
	{
		// Show runs only when Unity Ads reports an ad ready; otherwise the call does nothing.
		if (UnityEngine.Advertisements.Advertisement.IsReady())
		{
			UnityEngine.Advertisements.Advertisement.Show();
		}
	}
	public void ApplovinCall()
	{
		AppLovin.ShowInterstitial();
	}
	public void AdcolonyCall()
	{
		PlayAd();
	}
	public void VungleCall()
	{
		Vungle.playAd( false, string.Empty, 6 );

	}
	
	public void BackScene()
	{
		// Loads scene index 1, the index End in TruckAttachingScript treats as finishing a level.
		Application.LoadLevel (1);
	}
	
	void ConfigureAds ()
	{
		Debug.Log ("**** Configure ADC SDK ****");
		
		// Optional app configuration object that can be used to pass additional data to adcolony
		AppOptions app_options = new AppOptions();
		// Set an AdColony app user ID, if utilizing reward zones
		app_options.UserId = "foo";    
		app_options.AdOrientation = AdOrientationType.AdColonyOrientationAll;  
		// Pass arbitrary data to AdColony using an AppOptions object
		app_options.SetOption ("test_key","Happy Fun Time!");
		
		// AdColony user metadata allows you to pass known user data to AdColony to be used for ad targeting
		UserMetadata user_metadata = new UserMetadata();
		user_metadata.Age = 35;
		user_metadata.Gender = "Male";
		user_metadata.Interests = new List<string> { "gaming", "hiking" };
		user_metadata.Latitude = 47.6469425;
		user_metadata.Longitude = -122.2004281;
		user_metadata.ZipCode = "98033";
		user_metadata.HouseholdIncome = 75000;
		user_metadata.MaritalStatus = "Single";
		user_metadata.EducationLevel = "Bachelors";
		user_metadata.SetMetadata ("test_key_02","Happy Meta Time?");
		
		
		// Optional parameter in AppOptions to give the AdColony SDK your user metadata
		app_options.Metadata = user_metadata;
		
		
		// Configure the AdColony SDK with app options and an array of zones for your app
		string[] zone = {AdcolonyZone_ID_Android,AdcolonyZone_ID_Android};
		Ads.Configure (AdcolonyApp_ID_Android, app_options, zone);
		Invoke ("Request_Adcolony_Ad",5f);
	}
	
	void RequestAd()
	{
		Debug.Log ("**** Request Ad ****");
		// Optional ad options object, used for reward and additional configuration
		AdOptions ad_options = new AdOptions();
		ad_options.ShowPrePopup = true;
		ad_options.ShowPostPopup = true;
		
		// The loaded ad arrives later through OnRequestInterstitial, which stores it in Ad.
		Ads.RequestInterstitialAd (AdcolonyZone_ID_Android,ad_options);
	}
	
	void PlayAd()
	{
		// Show an AdColony interstitial ad if one is currently available
		if(Ad != null)
		{
			Ads.ShowAd(Ad);
			Invoke ("Request_Adcolony_Ad",5f);
			
		}
		
	}
	private void initializeEventHandlers()
	{
		Vungle.onAdStartedEvent += () =>
		{
			print( "Ad event is starting!  Pause your game  animation or sound here." );
		};
		
		Vungle.onAdFinishedEvent += ( AdFinishedEventArgs args ) =>
		{
			print( "Ad finished - watched time:" + args.TimeWatched + ", total duration:" + args.TotalDuration + ", was call to action clicked:" + args.WasCallToActionClicked + ", is completed view:" + args.IsCompletedView );
		};
		
		Vungle.adPlayableEvent += ( bool adPlayable ) =>
		{
			print( "Ad's playable state has been changed! Now: " + adPlayable );
		};
		
		Vungle.onLogEvent += ( string log ) =>
		{
			print( "Log: " + log );
		};
	}
	/// <summary>
	/// Handlers are added with +=, so calling this a second time would attach each one twice; Start
	/// calls it once.
	/// </summary>
	private void adColonyAdInitialization()
	{
		Ads.OnRequestInterstitial += delegate (AdColony.InterstitialAd ad_)
		{
			Debug.Log("AdColony.Ads.OnRequestInterstitial called");
			Ad = ad_;
			IsAdAvailable = true;
		};
		Ads.OnClosed += delegate (InterstitialAd ad_)
		{
			Debug.Log("AdColony.Ads.OnClosed called, expired: " + ad_.Expired);
			IsAdAvailable = false;
		};
		Ads.OnExpiring += delegate (InterstitialAd ad)
		{
			Debug.Log("AdColony.Ads.OnExpiring called");
			// Dropping the expired ad stops PlayAd from trying to show it.
			Ad = null;
			IsAdAvailable = false;
		};
		Ads.OnIAPOpportunity += delegate (InterstitialAd ad_,
		                                  string iapProductId_,
		                                  AdsIAPEngagementType engagement_)
		{
			Debug.Log("AdColony.Ads.OnIAPOpportunity called");
		};
		Ads.OnRewardGranted += delegate (string zoneId,
		                                 bool success,
		                                 string name,
		                                 int amount)
		{
			Debug.Log(string.Format("AdColony.Ads.OnRewardGranted called\n\t" +
			                        "zoneId: {0}\n\t" +
			                        "success: {1}\n\t" +
			                        "name: {2}\n\t" +
			                        "amount: {3}",
			                        zoneId,
			                        success,
			                        name,
			                        amount));
		};
		Ads.OnCustomMessageReceived += delegate (string type,
		                                         string message)
		{
			Debug.Log(string.Format("AdColony.Ads.OnCustomMessageReceived called\n\t" +
			                        "type: {0}\n\t" +
			                        "message: {1}",
			                        type,
			                        message));
		};
	}
	
	void Request_Adcolony_Ad()
	{
		RequestAd ();
	}
	void Configure_Adcolony_Ad()
	{
		ConfigureAds ();
	}
}
