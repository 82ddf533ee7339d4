// The example: does the Unity player's part for this game. It registers the build's scenes, builds each
// scene's objects in code, and turns commands, one a line, into frames, clicks, key presses, pointer
// presses and trigger contacts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public static class Program
{
	/// <summary>
	/// Seconds of game time per simulated frame at timeScale 1; Frames turns a wait into a count of
	/// these, so "wait 5.1" runs 255 frames.
	/// </summary>
	const float Step = 0.02f;

	public static void Main ()
	{
		Start ();
		string line;
		// Reads until input ends or Application.Quit sets Engine.quit, so a quitting command is
		// the last one run.
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Command (line);
	}

	// A fresh launch: the engine and the game's static state reset, the scenes registered in build order,
	// the objects kept through loads made, and scene 0 loaded.
	public static void Start ()
	{
		// Must come first: it empties the scene list and the object list, which AddScene and every
		// new GameObject then fill.
		Engine.Reset ();
		// These static counters survive Engine.Reset, so they are zeroed here to make every
		// launch, and each test built on Start, begin alike.
		GameStates.Counter = 0;
		TruckSelectionScript.Counter = 0;
		GameManager.Instance.Vehicle = 0;
		Engine.AddScene ("MainMenu", MainMenuScene);
		// Scene indexes follow this order: MainMenu 0, Level1 to Level20 at 1 to 20,
		// TruckSelection 21, LevelsScene 22, which is what LoadLevel by index and loadedLevel
		// refer to.
		for (int i = 1; i <= 20; i++)
			Engine.AddScene ("Level" + i, LevelScene);
		Engine.AddScene ("TruckSelection", TruckSelectionScene);
		Engine.AddScene ("LevelsScene", LevelsScene);

		GameObject calvario = Make ("Calvario", true, "Calvario");
		AdsCallingScript ads = calvario.AddComponent<AdsCallingScript> ();
		ads.AdcolonyApp_ID_Android = "adcolony-app";
		ads.AdcolonyZone_ID_Android = "adcolony-zone";
		ads.Vungle_Id_Android = "vungle-app";
		calvario.AddComponent<AdmobAds> ();
		Make ("ButtonSound").AddComponent<AudioSource> ();
		// Made before the kept loop below, so these ad buttons and BackScene stay in every scene
		// and can be pressed from anywhere.
		Buttons (ads, true, "AdmobCall", "ChartboostCall", "UnityCall", "ApplovinCall", "AdcolonyCall", "VungleCall", "BackScene");
		foreach (GameObject kept in Engine.objects)
			UnityEngine.Object.DontDestroyOnLoad (kept);
		// LoadLevel only records the wanted index; Settle then builds scene 0 and runs Start on
		// its scripts.
		Application.LoadLevel (0);
		Engine.Settle ();
	}

	static void MainMenuScene ()
	{
		Buttons (Make ("MainMenu").AddComponent<MainMenu> (), true, "PlayBtn", "PrivacyButton", "RateUs", "MoreFun", "Exit");
	}

	static void TruckSelectionScene ()
	{
		TruckSelectionScript script = Make ("TruckSelectionScript").AddComponent<TruckSelectionScript> ();
		Buttons (script, true, "Truck1Btn", "Purchase1", "Purchase2", "Purchase3", "Purchase4", "BackBtn");
		GameObject[] trucks = Buttons (script, false, "Truck2Btn", "Truck3Btn", "Truck4Btn", "Truck5Btn");
		script.Truck2 = trucks [0];
		script.Truck3 = trucks [1];
		script.Truck4 = trucks [2];
		script.Truck5 = trucks [3];
		script.Lock1 = Make ("Lock1");
		script.Lock2 = Make ("Lock2");
		script.Lock3 = Make ("Lock3");
		script.Lock4 = Make ("Lock4");
		script.CoinsText = Make ("Coins").AddComponent<Text> ();
		script.InsufficientCoinsText = Make ("InsufficientCoins", false);
	}

	static void LevelsScene ()
	{
		LevelsSceneScript script = Make ("LevelsSceneScript").AddComponent<LevelsSceneScript> ();
		script.levels = Buttons (script, false, Enumerable.Range (1, 20).Select (i => "Level" + i).ToArray ());
		Buttons (script, true, "Back");
		script.Loading = Make ("Loading", false);
	}

	// Every level has the same layout; the level's own roads and art are not rebuilt.
	static void LevelScene ()
	{
		GameObject canvas = Make ("RCCCanvas");
		timerscript timer = canvas.AddComponent<timerscript> ();
		timer.time = 120;
		timer.timetext = Make ("Timer").AddComponent<Text> ();
		GameStates states = canvas.AddComponent<GameStates> ();
		states.LevelCompPanel = Make ("LevelCompPanel", false);
		states.LevelFailPanel = Make ("LevelFailPanel", false);
		GamePlayButtons buttons = canvas.AddComponent<GamePlayButtons> ();
		Buttons (buttons, true, "PauseBtn", "ResumeBtn", "NextBtn", "ReplayBtn", "MainMenuBtn");
		buttons.Ok = Buttons (buttons, true, "OKBtn") [0];
		buttons.Help = Buttons (buttons, true, "HelpBtn") [0];
		buttons.Help.SetActive (false);
		buttons.PausePanel = Make ("PausePanel", false);
		buttons.PopUp = Make ("PopUp");
		buttons.PopUp.AddComponent<Animator> ();
		buttons.MapCam = Make ("MapCam", false);
		Make ("Horn").AddComponent<AudioSource> ();
		Make ("HornBtn").AddComponent<HornScript> ();

		GameObject truck = Make ("Truck");
		truck.AddComponent<Rigidbody> ();
		truck.AddComponent<Renderer> ().material = new Material { name = "TruckMat" };
		Materials (truck.AddComponent<TruckSelected> (), "Truck");
		PlayerScript player = truck.AddComponent<PlayerScript> ();
		TruckAttachingScript attaching = truck.AddComponent<TruckAttachingScript> ();
		GameObject tank = Make ("Tank");
		tank.AddComponent<Renderer> ().material = new Material { name = "TankMat" };
		Materials (tank.AddComponent<TankSelected> (), "Tank");
		player.Parking_Image = Make ("ParkingBar").AddComponent<Image> ();
		player.fade_image = attaching.FadeImg = Make ("Fade", false);
		player.OilPackage = Make ("OilPackage", false);
		player.FillingPoint = Make ("FillingPoint");
		player.FillingPoint.transform.position = new Vector3 (40, 0, 25);
		attaching.DummyTank = Make ("DummyTank");
		attaching.OrgTruck = Make ("OrgTruck", false);
		// Each stop is named and tagged alike and gets a Collider, so enter, leave and stay can
		// find it by tag and hand its collider to the truck.
		foreach (string tag in new[] { "TrailerPoint", "FuelStop", "PumpStop" })
			Make (tag, true, tag).AddComponent<Collider> ();
		// Its tag differs from its name and it starts inactive, so "stay Destination" finds it
		// only after a script activates it.
		attaching.DestinationPoint = Make ("DestinationPoint", false, "Destination");
		attaching.DestinationPoint.AddComponent<Collider> ();
	}

	static GameObject Make (string name, bool active = true, string tag = "Untagged")
	{
		// The constructor already adds the object to Engine.objects, so whatever a scene builder
		// makes belongs to the current scene unless marked kept.
		GameObject made = new GameObject (name) { tag = tag };
		made.SetActive (active);
		return made;
	}

	// A button for each handler of the script, named after it.
	static GameObject[] Buttons (MonoBehaviour script, bool interactable, params string[] handlers)
	{
		return handlers.Select (handler => {
			Button button = Make (handler).AddComponent<Button> ();
			button.interactable = interactable;
			// Binds the script's parameterless void method of the button's name; a name with no
			// such method makes CreateDelegate throw while the scene is built.
			button.onClick.AddListener ((Action)Delegate.CreateDelegate (typeof (Action), script, handler));
			return button.gameObject;
		}).ToArray ();
	}

	// Sets the script's fields PrefixNMat, N from 1 to 5, to materials of those names.
	static void Materials (MonoBehaviour script, string prefix)
	{
		for (int i = 1; i <= 5; i++)
			script.GetType ().GetField (prefix + i + "Mat").SetValue (script, new Material { name = prefix + i + "Mat" });
	}

	static GameObject Find (string name)
	{
		// Unlike GameObject.Find, this sees inactive objects too, so a press on a hidden button is
		// found and then ignored by Command.
		return Engine.objects.Find (o => o.name == name) ?? throw new ArgumentException ("no object " + name);
	}

	static GameObject Tagged (string tag)
	{
		return GameObject.FindGameObjectWithTag (tag) ?? throw new ArgumentException ("no active object tagged " + tag);
	}

	static int Frames (string seconds)
	{
		// Invariant culture parses "5.1" the same on any locale; the result rounds to whole
		// frames, and "wait 0" gives 0, running no frame.
		return (int)Math.Round (float.Parse (seconds, CultureInfo.InvariantCulture) / Step);
	}

	public static void Command (string line)
	{
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 1 ? words [1] : null;
		if (words.Length == 0)
			return;
		try {
			switch (words [0]) {
			case "press":
				// A missing Button is an error, but an inactive or not interactable one is pressed
				// with no effect beyond the frame that follows.
				Button button = Find (name).GetComponent<Button> () ?? throw new ArgumentException (name + " is no button");
				if (button.gameObject.activeSelf && button.interactable)
					button.onClick.Invoke ();
				// Settling before the frame loads any scene the handler asked for, so the frame at
				// the end already runs the new scene's Update.
				Engine.Settle ();
				break;
			case "wait":
				for (int i = Frames (name); i > 0; i--)
					Engine.Frame (Step);
				return;
			case "key":
				// The key is down for exactly this one frame, so GetKeyDown is true only during
				// its Updates.
				Engine.keyDown = (KeyCode)Enum.Parse (typeof (KeyCode), name);
				Engine.Frame (Step);
				Engine.keyDown = null;
				return;
			case "enter":
			case "leave":
				Collider other = Tagged (name).GetComponent<Collider> ();
				Engine.Frame (Step, () => GameObject.Find ("Truck").SendMessage (words [0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other));
				return;
			case "stay":
				// Fails at once when no active object has the tag; afterwards it is looked up
				// again each frame, so once the stop is destroyed or hidden the remaining frames
				// pass without OnTriggerStay.
				Tagged (name);
				for (int i = Frames (words [2]); i > 0; i--) {
					GameObject stop = GameObject.FindGameObjectWithTag (name);
					Engine.Frame (Step, () => {
						if (stop != null)
							GameObject.Find ("Truck").SendMessage ("OnTriggerStay", stop.GetComponent<Collider> ());
					});
				}
				return;
			case "hold":
				Find (name).GetComponent<IPointerDownHandler> ().OnPointerDown (new PointerEventData ());
				break;
			case "release":
				Find (name).GetComponent<IPointerUpHandler> ().OnPointerUp (new PointerEventData ());
				break;
			case "look":
				Console.WriteLine (name == null ? Engine.Describe () + "\n" + string.Join ("\n", Engine.objects) : Find (name).ToString ());
				return;
			default:
				Console.WriteLine ("unknown command: " + line);
				return;
			}
			Engine.Frame (Step);
		} catch (Exception e) {
			// Errors are printed, not thrown, so a bad line does not end Main's loop or a test's
			// Run.
			Console.WriteLine (e.Message);
		}
	}
}
