/*
 * Sets this object's renderer material from GameManager's Vehicle choice. Values 1 to 5 pick
 * Tank1Mat to Tank5Mat, and any other value, including the default 0, keeps the material already
 * assigned.
 */
using UnityEngine;

public class TankSelected : MonoBehaviour {

	public Material Tank1Mat;
	public Material Tank2Mat;
	public Material Tank3Mat;
	public Material Tank4Mat;
	public Material Tank5Mat;



	Renderer Mat;
	// Use this for initialization
	void Start () {

		Mat = gameObject.GetComponent<Renderer> ();

		if(GameManager.Instance.Vehicle == 1)
		{
			Mat.material = Tank1Mat;
		}
		if(GameManager.Instance.Vehicle == 2)
		{
			Mat.material = Tank2Mat;
		}
		if(GameManager.Instance.Vehicle == 3)
		{
			Mat.material = Tank3Mat;
		}
		if(GameManager.Instance.Vehicle == 4)
		{
			Mat.material = Tank4Mat;
		}
		if(GameManager.Instance.Vehicle == 5)
		{
			Mat.material = Tank5Mat;
		}
	
	}
	
}
