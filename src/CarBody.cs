using UnityEngine;

public class CarBody : MonoBehaviour {

	public void FadeTo( Material toMaterial ) 
	{
		// Needs a Renderer here. The new material applies at once.
		Renderer r = GetComponent<Renderer>();
		r.material = toMaterial;



	}

}
