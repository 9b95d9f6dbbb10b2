using UnityEngine;

public class CarBody : MonoBehaviour {

	public void FadeTo( Material toMatetial ) 
	{
		// Needs a Renderer here. The new material applies at once.
		Renderer r = GetComponent<Renderer>();
		r.material = toMatetial;



	}

}
