/*
 * Swaps this object's renderer material instantly when FadeTo is called.
 */
using UnityEngine;

public class CarBody : MonoBehaviour {

	public void FadeTo( Material toMaterial ) 
	{
		GetComponent<Renderer>().material = toMaterial;



	}

}
