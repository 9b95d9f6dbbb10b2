// Does the engine's part: builds the scene, runs frames and feeds in what a player does.
using System;
using Lean;
using UnityEngine;

// Building the Scene adds every object to GameObject.all, so the frames run below drive its
// behaviours.
var scene = new Scene();
// Application.Quit raises quitting. The tests expect that only on Android, when the back key goes
// up, which is what the last frame sets up.
Application.quitting += () => Console.WriteLine( "Back key: quit" );

// Each frame adds 0.1 to Time.time. Distance is the negated local z, so a camera at z = -10 prints
// 10.
void Frames( int count, string what )
{
	for( int i = 0; i < count; i++ ) Application.RunFrame( 0.1f );
	Console.WriteLine( $"{what}: look {scene.look.transform.localRotation.eulerAngles}, fov {scene.lookCamera.fieldOfView}; " +
		$"orbit {scene.orbit.transform.localRotation.eulerAngles}, distance {-scene.orbitCamera.localPosition.z}" );
}

Frames( 10, "Start" );
LeanTouch.OnDrag( new Vector2( 100f, 50f ) );
LeanTouch.OnPinch( 0.5f );
Frames( 2, "Drag and pinch" );
// The tests expect two taps before a frame to count as a double tap, bringing the look back to its
// reset rotation within eight frames.
LeanTouch.OnFingerTap( new LeanFinger() );
LeanTouch.OnFingerTap( new LeanFinger() );
Frames( 8, "Double tap" );
// RunFrame clears the wheel delta after the first of these three frames.
Input.mouseScrollDelta = new Vector2( 0f, 1f );
Frames( 3, "Mouse wheel" );
scene.carBody.FadeTo( new Material { name = "red paint" } );
Console.WriteLine( $"Body: {scene.carBody.GetComponent<Renderer>().material.name}" );
scene.doors.SoundOpen();
scene.doors.SoundClose();
// The stub AudioSource keeps isPlaying true once played, so both print true.
Console.WriteLine( $"Sounds play: open {scene.doors.openSound.isPlaying}, close {scene.doors.closeSound.isPlaying}" );
Application.platform = RuntimePlatform.Android;
Input.keyUp = KeyCode.Escape;
Application.RunFrame( 0.1f );

/// The scene that Unity would load.
public class Scene {
	public Camera lookCamera = new GameObject().AddComponent<Camera>();
	public TouchCameraLook look;
	public TouchCameraOrbit orbit = new GameObject().AddComponent<TouchCameraOrbit>();
	public Transform orbitCamera = new GameObject().AddComponent<Camera>().transform;
	public CarBody carBody = new GameObject().AddComponent<CarBody>();
	public CarDoors doors;

	/// <summary>
	/// Each door sound gets its own AudioSource on the car, so opening and closing can be checked
	/// apart.
	/// </summary>
	public Scene()
	{
		look = lookCamera.gameObject.AddComponent<TouchCameraLook>();
		look.resetZoom = 60f;
		orbit.minZoom = 5f;
		orbit.resetZoom = 10f;
		// Parenting lets GetComponentInChildren, called on the orbit, reach this camera.
		orbitCamera.parent = orbit.transform;
		orbitCamera.localPosition = new Vector3( 0f, 0f, -10f );
		var car = carBody.gameObject;
		car.AddComponent<Renderer>();
		doors = car.AddComponent<CarDoors>();
		doors.openSound = car.AddComponent<AudioSource>();
		doors.closeSound = car.AddComponent<AudioSource>();
		car.AddComponent<BackExit>();
	}
}
