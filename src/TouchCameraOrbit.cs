/*
 * Rotates this transform so its child camera orbits it, sitting zoom units back along local z.
 */
using UnityEngine;


/// Lean example script.
/**
 * Orbits the parent transform.
 **/
public class TouchCameraOrbit : TouchCameraBase 
{
	private Transform cameraTransform;


	protected override void Start()
	{
		base.Start();
		cameraTransform = GetComponentInChildren<Camera>().transform;
		// Seeded from the camera's current offset so nothing jumps.
		zoom = -cameraTransform.localPosition.z;

		updateBase = ThisUpdate;	
	}


	void ThisUpdate()
	{
		rotation.x -= movement.y;
		rotation.y += movement.x;

		if( cameraTransform )
			cameraTransform.localPosition = new Vector3( 0f, 0f, -zoom );
	}
}
