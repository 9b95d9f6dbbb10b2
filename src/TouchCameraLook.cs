/*
 * Rotates the camera in place: vertical movement pitches, horizontal yaws, and zoom is the field
 * of view.
 */
using UnityEngine;


/// Lean example script.
/**
 * Rotates the camera.
 **/
public class TouchCameraLook : TouchCameraBase 
{
	private Camera cam;


	protected override void Start()
	{
		base.Start();
		cam = GetComponent<Camera>();
		// Seeded from the current field of view so nothing jumps.
		zoom = cam.fieldOfView;

		updateBase = ThisUpdate;
	}


	void ThisUpdate()
	{
		rotation.x += movement.y;
		rotation.y -= movement.x;

		if( cam ) cam.fieldOfView = zoom;
	}
}
