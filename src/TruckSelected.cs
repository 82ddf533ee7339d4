/*
 * Sets this object's renderer material to one of five assigned materials, chosen by
 * GameManager.Instance.Vehicle when the object starts.
 */
using UnityEngine;

public class TruckSelected : MonoBehaviour
{
	public Material Truck1Mat;
	public Material Truck2Mat;
	public Material Truck3Mat;
	public Material Truck4Mat;
	public Material Truck5Mat;
	
	private Renderer Mat;
	// Use this for initialization
	void Start ()
	{
		Mat = gameObject.GetComponent<Renderer>();
		// Any Vehicle value outside 1–5 matches no branch, so the renderer keeps its current
		// material.
		if(GameManager.Instance.Vehicle == 1)
		{
			Mat.material = Truck1Mat;
		}
		if(GameManager.Instance.Vehicle == 2)
		{
			Mat.material = Truck2Mat;
		}
		if(GameManager.Instance.Vehicle == 3)
		{
			Mat.material = Truck3Mat;
		}
		if(GameManager.Instance.Vehicle == 4)
		{
			Mat.material = Truck4Mat;
		}
		if(GameManager.Instance.Vehicle == 5)
		{
			Mat.material = Truck5Mat;
		}
	}
}
