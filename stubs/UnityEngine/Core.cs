// Stand-in for the Unity engine (UnityEngine): game objects, their components and MonoBehaviours, with
// only what the game's scripts call. It is no engine: no physics, no renderer, no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy (Object obj)
		{
			Engine.destroyed.Add (obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool kept;
		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		/// <summary>
		/// Only sets the flag; Unity also sends OnEnable or OnDisable to the object's scripts.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// A message no script defines is skipped silently, where Unity's SendMessage by default
		/// logs an error for a missing receiver.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ())
				behaviour.Call (methodName, value);
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.active && o.name == name);
		}

		/// <summary>
		/// Any tag is accepted; Unity throws when the tag is not defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.Find (o => o.active && o.tag == tag);
		}

		public override string ToString ()
		{
			return name + (active ? "" : " (inactive)") + ": " + string.Join (", ", components);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public override string ToString ()
		{
			return GetType ().Name;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		public override string ToString ()
		{
			return base.ToString () + (enabled ? "" : " (disabled)");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Engine.timers.Add (new Engine.Timer { owner = this, at = Engine.now + time, method = methodName });
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume (this, routine);
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)Call (methodName));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		// Calls a message by name, public or not, as the engine does; an exception is logged, not thrown.
		internal object Call (string methodName, params object[] args)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			try {
				return method == null ? null : method.Invoke (this, args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
				return null;
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;

		public override string ToString ()
		{
			return "at " + position;
		}
	}

	public class Material : Object
	{
	}

	public class Renderer : Component
	{
		public Material material;

		public override string ToString ()
		{
			return "Renderer " + (material == null ? "" : material.name);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;

		public override string ToString ()
		{
			return isKinematic ? "Rigidbody kinematic" : "Rigidbody";
		}
	}

	public class Collider : Component
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop; in Unity it turns false once the clip ends.
		/// </summary>
		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public override string ToString ()
		{
			return isPlaying ? "AudioSource playing" : "AudioSource";
		}
	}

	public class Animator : Behaviour
	{
		string state;

		public void Play (string stateName)
		{
			state = stateName;
		}

		public override string ToString ()
		{
			return "Animator " + state;
		}
	}
}
