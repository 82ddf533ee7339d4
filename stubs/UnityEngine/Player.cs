// Stand-in for the Unity player (UnityEngine): the frame loop with Start, Update, Invoke and coroutines
// on scaled time, scene loads, PlayerPrefs held in memory, key input and the app's services, which
// print what they were asked. Engine is what example/ drives it with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public double at;
			public string method;
			public IEnumerator routine;
		}

		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> destroyed = new List<Object> ();
		internal static readonly List<Timer> timers = new List<Timer> ();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		internal static int pending;
		internal static double now;
		public static KeyCode? keyDown;
		public static bool quit;

		public static void Reset ()
		{
			objects.Clear ();
			destroyed.Clear ();
			timers.Clear ();
			scenes.Clear ();
			PlayerPrefs.prefs.Clear ();
			pending = -1;
			now = 0;
			quit = false;
			Time.timeScale = 1;
			AudioListener.volume = 1;
		}

		public static void AddScene (string name, Action build)
		{
			scenes.Add (new KeyValuePair<string, Action> (name, build));
		}

		// One frame: physics messages, then Start and Update, then invokes and coroutines that are due.
		public static void Frame (float seconds, Action physics = null)
		{
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			if (physics != null)
				physics ();
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				Begin (behaviour);
				if (behaviour.gameObject.activeSelf && behaviour.enabled)
					behaviour.Call ("Update");
			}
			foreach (Timer timer in timers.ToArray ()) {
				if (now < timer.at - 0.0001)
					continue;
				timers.Remove (timer);
				// Coroutines keep running here while their object is inactive; Unity stops them
				// when the GameObject is deactivated.
				if (timer.routine == null)
					timer.owner.Call (timer.method);
				else
					Resume (timer.owner, timer.routine);
			}
			Settle ();
		}

		// The end of a frame or click: what was destroyed goes, then a scene asked for is loaded and started.
		public static void Settle ()
		{
			foreach (Object obj in destroyed) {
				if (obj is GameObject)
					objects.Remove ((GameObject)obj);
				else
					((Component)obj).gameObject.components.Remove ((Component)obj);
			}
			destroyed.Clear ();
			if (pending >= 0) {
				Application.loadedLevel = pending;
				pending = -1;
				objects.RemoveAll (o => !o.kept);
				scenes [Application.loadedLevel].Value ();
				foreach (MonoBehaviour behaviour in Behaviours ())
					Begin (behaviour);
			}
			timers.RemoveAll (t => !objects.Contains (t.owner.gameObject));
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				timers.Add (new Timer { owner = owner, at = now + (wait == null ? 0 : wait.seconds), routine = routine });
			}
		}

		// What example/'s look prints before the objects: the scene, time, sound and PlayerPrefs.
		public static string Describe ()
		{
			return Application.loadedLevelName + " (" + Application.loadedLevel + "), timeScale " + Time.timeScale + ", volume " + AudioListener.volume
				+ ", PlayerPrefs: " + string.Join (", ", PlayerPrefs.prefs.Select (p => p.Key + "=" + p.Value));
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Begin (MonoBehaviour behaviour)
		{
			// Only Start is sent; no Awake or OnEnable, which Unity sends before Start.
			if (!behaviour.started && behaviour.gameObject.activeSelf && behaviour.enabled) {
				behaviour.started = true;
				behaviour.Call ("Start");
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName { get { return Engine.scenes [loadedLevel].Key; } }

		public static void LoadLevel (int index)
		{
			Engine.pending = index;
		}

		public static void LoadLevel (string name)
		{
			// An unknown name gives index -1, so no load is pending and nothing is logged; Unity
			// logs an error instead.
			LoadLevel (Engine.scenes.FindIndex (s => s.Key == name));
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("Application: open URL " + url);
		}

		/// <summary>
		/// Logs and sets the flag that ends Program.Main's loop, where Unity's Quit closes the
		/// running application.
		/// </summary>
		public static void Quit ()
		{
			Debug.Log ("Application: quit");
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, int> prefs = new SortedDictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			prefs.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			prefs [key] = value;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.keyDown == key;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Handheld
	{
		public static void Vibrate ()
		{
			Debug.Log ("Handheld: vibrate");
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName)
		{
			Application.LoadLevel (sceneName);
		}
	}
}
