/*
 * Holding the button plays the AudioSource on the object named Horn, and releasing it stops the
 * sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HornScript : MonoBehaviour, IPointerUpHandler,IPointerDownHandler {

	public void OnPointerDown (PointerEventData eventData)
	{
		GameObject.Find ("Horn").GetComponent<AudioSource> ().Play ();
	}
	public void OnPointerUp (PointerEventData eventData)
	{
		GameObject.Find ("Horn").GetComponent<AudioSource> ().Stop ();
	}

}
