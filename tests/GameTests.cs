// One test for each job of the game (../shared/JOBS.md), then the rules those jobs rest on. Each starts
// the game as Main does and plays it through the example's commands.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor relaunches the game each time; the
/// assembly attribute keeps tests sequential because Engine, PlayerPrefs and the game's counters
/// are static.
/// </summary>
public class GameTests
{
	readonly StringWriter output = new StringWriter ();

	public GameTests ()
	{
		// Redirected before Start so the launch's own logs, such as the ad SDKs starting, land in
		// output; Debug.Log writes to the console too.
		System.Console.SetOut (output);
		Program.Start ();
	}

	// Runs the commands and returns what they printed.
	string Run (params string[] commands)
	{
		// Each Run returns only its own commands' output; the launch logs are read straight from
		// output before any Run.
		output.GetStringBuilder ().Clear ();
		foreach (string command in commands)
			Program.Command (command);
		return output.ToString ();
	}

	static string Scene { get { return Application.loadedLevelName; } }

	static int Prefs (string key)
	{
		return PlayerPrefs.GetInt (key);
	}

	static GameObject Object (string name)
	{
		// Finds inactive objects too; tests use GameObject.Find instead where they ask whether an
		// object is active.
		return Engine.objects.Find (o => o.name == name);
	}

	static bool Interactable (string name)
	{
		return Object (name).GetComponent<Button> ().interactable;
	}

	static string Material (string name)
	{
		return Object (name).GetComponent<Renderer> ().material.name;
	}

	static int Count (string text, string line)
	{
		return Regex.Matches (text, Regex.Escape (line)).Count;
	}

	void Levels ()
	{
		// From the main menu to the level list; Truck1Btn is the truck that is open from launch.
		Run ("press PlayBtn", "press Truck1Btn");
	}

	// From the level list, plays level N to its end and goes back to the list.
	string Finish (int level)
	{
		// Level 1 completes about 7 s after the trailer point, within the 9.2 s waited; later
		// levels show the destination after about 5 s, need 10 s parked there, then about 4 s for
		// the panel.
		return Run ("press Level" + level, "enter TrailerPoint", "wait 5.1", level > 1 ? "stay Destination 10.1" : "wait 0", "wait 4.1", "press NextBtn");
	}

	// From the main menu, earns 100 coins a visit of level 1 and comes back to the truck selection.
	void Earn (int coins)
	{
		Levels ();
		// Integer division plays level 1 once per whole 100 coins, so Earn (400) plays it four
		// times; Escape then returns to the main menu and PlayBtn opens the truck selection.
		for (int i = 0; i < coins / 100; i++)
			Finish (1);
		Run ("key Escape", "press PlayBtn");
	}

	[Fact]
	public void PlayOpensTheTruckSelectionWithTheButtonSound ()
	{
		Run ("press PlayBtn");
		Assert.Equal ("TruckSelection", Scene);
		Assert.True (Object ("ButtonSound").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void PrivacyRateUsAndMoreFunOpenTheirPages ()
	{
		Assert.Contains ("open URL http://studio.example/privacy.html", Run ("press PrivacyButton"));
		Assert.False (Object ("ButtonSound").GetComponent<AudioSource> ().isPlaying);
		Assert.Contains ("open URL https://play.google.com/store/apps/details?id=com.example.tankergame", Run ("press RateUs"));
		Assert.True (Object ("ButtonSound").GetComponent<AudioSource> ().isPlaying);
		Assert.Contains ("open URL https://play.google.com/store/apps/developer?id=Example+Studio", Run ("press MoreFun"));
	}

	[Theory]
	[InlineData ("press Exit")]
	[InlineData ("key Escape")]
	public void ExitOrTheBackKeyQuits (string command)
	{
		Assert.Contains ("Application: quit", Run (command));
		Assert.True (Engine.quit);
	}

	[Fact]
	public void TheTruckSelectionShowsTheCoinsAndUnlocksTrucksBoughtBefore ()
	{
		Earn (400);
		// 400 coins less Purchase1's 300 leaves 100; going back and in again rebuilds the scene,
		// so the shown state has to survive that rebuild.
		Run ("press Purchase1", "press BackBtn", "press PlayBtn");
		Assert.Equal ("100", Object ("Coins").GetComponent<Text> ().text);
		Assert.False (Object ("Lock1").activeSelf);
		Assert.True (Interactable ("Truck2Btn"));
		Assert.True (Object ("Lock2").activeSelf);
		Assert.False (Interactable ("Truck3Btn"));
	}

	[Fact]
	public void TheChosenTruckOpensTheLevelListAndDressesTheLevel ()
	{
		// Truck2Btn is still locked, so the press is ignored and the scene stays.
		Run ("press PlayBtn", "press Truck2Btn");
		Assert.Equal ("TruckSelection", Scene);
		Assert.Contains ("AdMob: show interstitial", Run ("press Truck1Btn"));
		Assert.Equal ("LevelsScene", Scene);
		Assert.Equal (1, GameManager.Instance.Vehicle);
		Run ("press Level1");
		Assert.Equal ("Truck1Mat", Material ("Truck"));
		Assert.Equal ("Tank1Mat", Material ("Tank"));
	}

	[Fact]
	public void BackFromTheTruckSelectionShowsChartboostThenAppLovin ()
	{
		Run ("press PlayBtn");
		Assert.Contains ("Chartboost: show interstitial", Run ("press BackBtn"));
		Assert.Equal ("MainMenu", Scene);
		// Back presses take turns: Chartboost first, then AppLovin, then Chartboost again.
		Assert.Contains ("AppLovin: show interstitial", Run ("press PlayBtn", "press BackBtn"));
		Assert.Contains ("Chartboost: show interstitial", Run ("press PlayBtn", "press BackBtn"));
	}

	[Fact]
	public void OnlyOpenLevelsCanBeChosen ()
	{
		Levels ();
		Assert.True (Interactable ("Level1"));
		Assert.False (Interactable ("Level2"));
		Run ("press Level2");
		Assert.Equal ("LevelsScene", Scene);
		Run ("press Level1");
		Assert.Equal ("Level1", Scene);
	}

	[Theory]
	[InlineData ("press Back")]
	[InlineData ("key Escape")]
	public void BackFromTheLevelListGoesToTheMainMenu (string command)
	{
		Levels ();
		string printed = Run (command);
		Assert.Equal ("MainMenu", Scene);
		Assert.Equal (command == "press Back", printed.Contains ("Chartboost: show interstitial"));
	}

	[Fact]
	public void ALevelStartRestoresTimeAndSound ()
	{
		Levels ();
		Run ("press Level1", "press PauseBtn");
		// BackScene, kept from launch, loads Level1 even from a paused level, and the new level's
		// start puts time and sound back to 1.
		Assert.Contains ("GameAnalytics: progression Start World_01 Stage_01 Current Level is  1", Run ("press BackScene"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);
		Assert.True (Object ("MapCam").activeSelf);
	}

	[Fact]
	public void OkAndHelpSlideTheObjectivePopUp ()
	{
		Run ("press BackScene");
		Assert.Contains ("Handheld: vibrate", Run ("press OKBtn"));
		Assert.Equal ("Animator ObjectiveDown", Object ("PopUp").GetComponent<Animator> ().ToString ());
		Assert.False (Object ("OKBtn").activeSelf);
		Assert.Contains ("Handheld: vibrate", Run ("press HelpBtn"));
		Assert.Equal ("Animator ObjectiveUp", Object ("PopUp").GetComponent<Animator> ().ToString ());
		Assert.True (Object ("OKBtn").activeSelf);
		Assert.False (Object ("HelpBtn").activeSelf);
	}

	[Fact]
	public void PauseStopsTheLevelAndResumeUndoesIt ()
	{
		Run ("press BackScene");
		Assert.Contains ("AdMob: show interstitial", Run ("press PauseBtn"));
		string timer = Object ("Timer").GetComponent<Text> ().text;
		// With timeScale 0 each frame's deltaTime is 0, so 3 s of frames leave the countdown text
		// unchanged.
		Run ("wait 3");
		Assert.Equal ((0f, 0f, true, false), (Time.timeScale, AudioListener.volume, Object ("PausePanel").activeSelf, Object ("RCCCanvas").GetComponent<timerscript> ().enabled));
		Assert.Equal (timer, Object ("Timer").GetComponent<Text> ().text);
		Run ("press ResumeBtn");
		Assert.Equal ((1f, 1f, false, true), (Time.timeScale, AudioListener.volume, Object ("PausePanel").activeSelf, Object ("RCCCanvas").GetComponent<timerscript> ().enabled));
	}

	[Theory]
	[InlineData ("NextBtn", "LevelsScene")]
	[InlineData ("ReplayBtn", "LevelsScene")]
	[InlineData ("MainMenuBtn", "MainMenu")]
	public void TheLevelsButtonsLeaveIt (string button, string scene)
	{
		Run ("press BackScene", "press " + button);
		Assert.Equal (scene, Scene);
	}

	[Fact]
	public void TheCountdownFailsTheLevelTwoSecondsAfterZero ()
	{
		// The press's own frame plus 2995 waiting frames make about 59.9 of the countdown's 120 s,
		// shown as 01:00; 60.1 s more reaches 00:00.
		Run ("press BackScene", "wait 59.9");
		Assert.Equal ("01:00", Object ("Timer").GetComponent<Text> ().text);
		Run ("wait 60.1");
		Assert.Equal ("00:00", Object ("Timer").GetComponent<Text> ().text);
		// The fail comes two seconds after zero: not yet after 1.9 s, shown after 2.1 s.
		Run ("wait 1.9");
		// GameObject.Find only returns active objects, so null means the panel is still hidden.
		Assert.Null (GameObject.Find ("LevelFailPanel"));
		string printed = Run ("wait 0.2");
		Assert.NotNull (GameObject.Find ("LevelFailPanel"));
		Assert.Equal ((0f, 0f), (Time.timeScale, AudioListener.volume));
		Assert.Contains ("Handheld: vibrate", printed);
		Assert.Contains ("Vungle: play ad", printed);
		Assert.Contains ("GameAnalytics: progression Fail", printed);
	}

	[Fact]
	public void ParkingAtTheFuelStopFillsTheTruckAndCompletesTheLevel ()
	{
		// Staying 9.9 s leaves the fuel stop; 0.2 s more passes the 10 s parking time and removes
		// it, as no leave came between the two stays.
		Run ("press BackScene", "stay FuelStop 9.9");
		Assert.NotNull (GameObject.Find ("FuelStop"));
		Run ("stay FuelStop 0.2");
		Assert.Null (GameObject.Find ("FuelStop"));
		Assert.True (Object ("Fade").activeSelf);
		Assert.True (Object ("Truck").GetComponent<Rigidbody> ().isKinematic);
		Assert.False (Object ("RCCCanvas").GetComponent<timerscript> ().enabled);
		// After the 1.6 s fade the truck stands at the filling point set in LevelScene and the oil
		// package shows.
		Run ("wait 1.6");
		Assert.Equal ("(40, 0, 25)", Object ("Truck").transform.position.ToString ());
		Assert.True (Object ("OilPackage").activeSelf);
		Assert.False (Object ("Fade").activeSelf);
		Run ("wait 3.5");
		Assert.True (Object ("LevelCompPanel").activeSelf);
	}

	[Fact]
	public void ParkingAtThePumpStopCompletesTheLevel ()
	{
		Run ("press BackScene", "stay PumpStop 10.1");
		Assert.Null (GameObject.Find ("PumpStop"));
		Assert.True (Object ("Truck").GetComponent<Rigidbody> ().isKinematic);
		Assert.False (Object ("RCCCanvas").GetComponent<timerscript> ().enabled);
		Run ("wait 4.1");
		Assert.True (Object ("LevelCompPanel").activeSelf);
		Assert.False (Object ("OilPackage").activeSelf);
	}

	[Fact]
	public void ACompletedLevelPaysAndOpensTheNext ()
	{
		Levels ();
		// Level 1 completes about 7 s after the trailer point: not at 6.9 s, by 7.1 s.
		Run ("press Level1", "enter TrailerPoint", "wait 6.9");
		Assert.Null (GameObject.Find ("LevelCompPanel"));
		string printed = Run ("wait 0.2");
		Assert.True (Object ("LevelCompPanel").activeSelf);
		Assert.Equal ((0f, 0f), (Time.timeScale, AudioListener.volume));
		// A completion pays 100 coins and raises opl to 1, which opens Level2.
		Assert.Equal ((100, 1), (Prefs ("TotalCoins"), Prefs ("opl")));
		Assert.Contains ("Handheld: vibrate", printed);
		Assert.Contains ("Vungle: play ad", printed);
		Assert.Contains ("GameAnalytics: progression Complete", printed);
		Run ("press NextBtn");
		Assert.True (Interactable ("Level2"));
	}

	[Fact]
	public void TheTrailerSwapsTheTankAndLeadsToTheDestination ()
	{
		Levels ();
		Finish (1);
		Run ("press Level2", "enter TrailerPoint", "wait 1");
		Assert.False (Object ("DummyTank").activeSelf);
		Assert.True (Object ("OrgTruck").activeSelf);
		Assert.False (Object ("RCCCanvas").GetComponent<timerscript> ().enabled);
		// The destination starts inactive and shows only after about 5 s; the level is not
		// complete yet.
		Assert.Null (GameObject.Find ("DestinationPoint"));
		Run ("wait 4.1");
		Assert.NotNull (GameObject.Find ("DestinationPoint"));
		Assert.Null (GameObject.Find ("LevelCompPanel"));
	}

	[Fact]
	public void TheHornSoundsWhileHeld ()
	{
		Run ("press BackScene", "hold HornBtn");
		Assert.True (Object ("Horn").GetComponent<AudioSource> ().isPlaying);
		Run ("release HornBtn");
		Assert.False (Object ("Horn").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void TheAdSdksStartAtLaunch ()
	{
		string printed = output.ToString ();
		Assert.Contains ("AppLovin: initialise SDK", printed);
		Assert.Contains ("AppLovin: preload interstitial", printed);
		Assert.Contains ("Vungle: init app vungle-app", printed);
		// AdColony is configured about 5 s after launch and requests its first ad about 5 s after
		// that.
		Assert.DoesNotContain ("AdColony", Run ("wait 4.9"));
		Assert.Contains ("AdColony: configure app adcolony-app", Run ("wait 0.2"));
		Assert.Contains ("AdColony: request interstitial in zone adcolony-zone", Run ("wait 5"));
	}

	[Fact]
	public void EachNetworksCallShowsItsAd ()
	{
		Assert.Contains ("AdMob: show interstitial", Run ("press AdmobCall"));
		Assert.Contains ("Chartboost: show interstitial", Run ("press ChartboostCall"));
		Assert.Contains ("Unity Ads: show ad", Run ("press UnityCall"));
		Assert.Contains ("AppLovin: show interstitial", Run ("press ApplovinCall"));
		string vungle = Run ("press VungleCall");
		// These lines come from the game's Vungle handlers, raised by the stub's playAd.
		Assert.Contains ("Ad event is starting!", vungle);
		Assert.Contains ("is completed view:True", vungle);
	}

	[Fact]
	public void AdColonyShowsOnlyOnceAnAdHasLoaded ()
	{
		// Before the first request, about 10 s in, there is no ad, so nothing shows; after
		// showing, the next request follows about 5 s later.
		Assert.DoesNotContain ("AdColony: show", Run ("press AdcolonyCall"));
		Run ("wait 10.1");
		Assert.Contains ("AdColony: show interstitial", Run ("press AdcolonyCall"));
		Assert.DoesNotContain ("AdColony: request", Run ("wait 4.9"));
		Assert.Contains ("AdColony: request", Run ("wait 0.2"));
	}

	[Fact]
	public void BackSceneOpensLevel1 ()
	{
		Run ("press BackScene");
		Assert.Equal ((1, "Level1"), (Application.loadedLevel, Scene));
	}

	[Fact]
	public void BuyingATruckCostsItsPriceAndTooFewCoinsShowsTheNotice ()
	{
		// 3000 coins cover the four trucks at 300, 600, 900 and 1200, leaving exactly 0.
		Earn (3000);
		string[] purchases = { "Purchase1", "Purchase2", "Purchase3", "Purchase4" };
		for (int i = 0; i < 4; i++) {
			int coins = Prefs ("TotalCoins");
			Run ("press " + purchases [i]);
			Assert.Equal (coins - 300 * (i + 1), Prefs ("TotalCoins"));
			Assert.True (Interactable ("Truck" + (i + 2) + "Btn"));
			Assert.False (Object ("Lock" + (i + 1)).activeSelf);
		}
		Run ("press Purchase4");
		Assert.Equal ((0, 1), (Prefs ("TotalCoins"), Prefs ("truck5")));
		// With 0 coins the notice shows for about a second and the prefs stay as they were.
		Run ("press Purchase1", "wait 0.9");
		Assert.True (Object ("InsufficientCoins").activeSelf);
		Run ("wait 0.2");
		Assert.False (Object ("InsufficientCoins").activeSelf);
		Assert.Equal ((0, 1), (Prefs ("TotalCoins"), Prefs ("truck2")));
	}

	[Fact]
	public void LevelsOpenUpToLevel20AndNeverClose ()
	{
		Levels ();
		for (int level = 1; level <= 20; level++)
			Finish (level);
		// 20 completions pay 2000 coins, but opl stops at 19, the value that opens Level20, and
		// replaying level 1 leaves it there.
		Assert.Equal ((2000, 19), (Prefs ("TotalCoins"), Prefs ("opl")));
		Assert.True (Interactable ("Level20"));
		Finish (1);
		Assert.Equal (19, Prefs ("opl"));
	}

	[Fact]
	public void ALevelCompletesAndFailsOnlyOnce ()
	{
		// The level completes after the trailer point; resuming and then parking at the pump stop
		// does not pay a second time.
		Run ("press BackScene", "enter TrailerPoint", "wait 8", "press ResumeBtn", "stay PumpStop 10.1", "wait 5");
		Assert.Equal (100, Prefs ("TotalCoins"));
		// 123 s passes the 122 s fail point; after Resume and 3 s more, this Run's output, the
		// only text left in output, holds a single Fail.
		Run ("press BackScene", "wait 123", "press ResumeBtn", "wait 3");
		Assert.Equal (1, Count (output.ToString (), "GameAnalytics: progression Fail"));
	}

	[Fact]
	public void LeavingAStopEmptiesTheBar ()
	{
		// Leaving empties the bar, so a second 6 s stay starts over and falls short of the 10 s
		// needed, leaving the stop in place.
		Run ("press BackScene", "stay FuelStop 6", "leave FuelStop");
		Assert.Equal (0, Object ("ParkingBar").GetComponent<Image> ().fillAmount);
		Run ("stay FuelStop 6");
		Assert.NotNull (GameObject.Find ("FuelStop"));
	}

	[Fact]
	public void FailsAndCompletionsTakeTurnsBetweenVungleAndUnityAds ()
	{
		string first = Run ("press BackScene", "wait 123");
		string second = Run ("press BackScene", "enter TrailerPoint", "wait 8");
		string third = Run ("press BackScene", "wait 123");
		// Fails and completions share one turn order: the first ad is Vungle, the second Unity
		// Ads, the third Vungle again.
		Assert.Equal ((1, 0), (Count (first, "Vungle: play ad"), Count (first, "Unity Ads")));
		Assert.Equal ((0, 1), (Count (second, "Vungle: play ad"), Count (second, "Unity Ads")));
		Assert.Equal ((1, 0), (Count (third, "Vungle: play ad"), Count (third, "Unity Ads")));
	}
}
