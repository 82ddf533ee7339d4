// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems):
// the state the scripts set, and clicks and pointer presses that example/ delivers. Nothing is drawn.
using System;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill;

		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp (value, 0f, 1f); }
		}

		public override string ToString ()
		{
			return "Image fill " + fill.ToString ("0.00");
		}
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public readonly Events.UnityEvent onClick = new Events.UnityEvent ();

		public override string ToString ()
		{
			return interactable ? "Button" : "Button (not interactable)";
		}
	}

	public class Text : Behaviour
	{
		public string text;

		public override string ToString ()
		{
			return "Text " + text;
		}
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		Action calls;

		public void AddListener (Action call)
		{
			calls += call;
		}

		public void Invoke ()
		{
			if (calls != null)
				calls ();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}
}
