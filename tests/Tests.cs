/*
 * xUnit tests build a Scene, raise LeanTouch delegates or set Input fields, run 0.1 s frames and
 * assert angles, fields of view, distance, quitting, material and sounds. GameObject.all,
 * LeanTouch, Input and Application keep their static state, so scenes from earlier tests keep
 * running.
 */
using Lean;
using UnityEngine;
using Xunit;

// One class, so tests that share static state run one at a time.
public class Tests {
	static void Frames( int count ) { for( int i = 0; i < count; i++ ) Application.RunFrame( 0.1f ); }
	static Vector3 Angles( Component c ) => c.transform.localRotation.eulerAngles;
	static readonly Vector2 drag = new( 10f, 20f );

	[Fact]
	public void DragTurnsAndPinchAndWheelZoomBothCamerasUnlessDisabled()
	{
		var scene = new Scene();
		// The drag below is expected to take the orbit's x to -2, which needs the limit this low.
		scene.orbit.minRotationX = -90f;
		scene.look.transform.localRotation = scene.orbit.transform.localRotation = Quaternion.Euler( new( 0f, 30f, 0f ) );
		LeanTouch.OnDrag( drag );
		LeanTouch.OnPinch( 0.5f );
		Frames( 2 );
		Assert.Equal( 60.05f, scene.lookCamera.fieldOfView, 3 );
		Assert.Equal( -10.05f, scene.orbitCamera.localPosition.z, 3 );
		// From (0, 30, 0), a drag of (10, 20) gives x -20 × 0.1 = -2 and y 30 + 10 × 0.1 = 31.
		Assert.Equal( new Vector3( -2f, 31f, 0f ), Angles( scene.orbit ) );
		// The expected (2, 29) counts only the first drag, so the drag made while disabled must
		// not turn the look.
		scene.look.enabled = false;
		LeanTouch.OnDrag( drag );
		scene.look.enabled = true;
		Input.mouseScrollDelta = new Vector2( 0f, 1f );
		Frames( 3 );
		Assert.Equal( new Vector3( 2f, 29f, 0f ), Angles( scene.look ) );
		// Wheel up is expected to narrow the field of view below the value after the pinch.
		Assert.True( scene.lookCamera.fieldOfView < 60.05f );
	}

	[Fact]
	public void DoubleTapAndScreensaverResetAndOneFingerSwipesOutsideTheGui()
	{
		var scene = new Scene();
		var look = scene.look;
		var reset = look.resetRotation = new Vector3( 10f, 20f, 0f );
		look.resetZoom = 70f;
		var finger = new LeanFinger { SwipeDelta = drag };
		Frames( 10 );
		LeanTouch.OnFingerTap( finger );
		// A tap over the GUI must not pair with a real tap, so the look stays at zero.
		LeanTouch.OnFingerTap( new LeanFinger { IsOverGui = true } );
		Frames( 8 );
		Assert.Equal( Vector3.zero, Angles( look ) );
		LeanTouch.OnFingerTap( finger );
		LeanTouch.OnFingerTap( finger );
		Frames( 8 );
		Assert.Equal( reset, Angles( look ) );

		// A swipe with two fingers down, and any gesture while GuiInUse, must leave rotation and
		// zoom at their reset values.
		LeanTouch.Fingers.AddRange( new[] { finger, finger } );
		LeanTouch.OnFingerSwipe( finger );
		LeanTouch.Fingers.Clear();
		LeanTouch.GuiInUse = true;
		LeanTouch.OnFingerSwipe( finger );
		LeanTouch.OnDrag( drag );
		LeanTouch.OnPinch( 0.5f );
		LeanTouch.GuiInUse = false;
		Frames( 2 );
		Assert.Equal( reset, Angles( look ) );
		Assert.Equal( 70f, scene.lookCamera.fieldOfView );
		LeanTouch.OnFingerSwipe( finger );
		// After a one-finger swipe, the look is expected to pass (12, 19, 0) and reach the reset
		// rotation within seven frames.
		look.ResetForScreensaver();
		Frames( 4 );
		Assert.Equal( new Vector3( 12f, 19f, 0f ), Angles( look ) );
		Frames( 3 );
		Assert.Equal( reset, Angles( look ) );
	}

	[Fact]
	public void ZoomPastTheLimitIsDampedBack()
	{
		var cam = new Scene().lookCamera;
		cam.fieldOfView = 110f;
		Frames( 2 );
		// Past the limit the first two frames take off 1 and the third only 0.9, so the damping
		// slows as it closes in.
		Assert.Equal( 109f, cam.fieldOfView, 3 );
		Frames( 1 );
		Assert.Equal( 108.1f, cam.fieldOfView, 3 );
	}

	[Fact]
	public void BackKeyQuitsOnAndroidOnly()
	{
		bool quit = false;
		// Nothing removes this handler or resets the platform, so both outlast the test.
		Application.quitting += () => quit = true;
		new Scene();
		Input.keyUp = KeyCode.Escape;
		Frames( 1 );
		Assert.False( quit );
		Application.platform = RuntimePlatform.Android;
		Input.keyUp = KeyCode.Escape;
		Frames( 1 );
		Assert.True( quit );
	}

	[Fact]
	public void CarTakesMaterialAndDoorsPlayTheirOwnSounds()
	{
		var scene = new Scene();
		var paint = new Material();
		scene.carBody.FadeTo( paint );
		// FadeTo is expected to hand over the same Material instance, not a copy.
		Assert.Same( paint, scene.carBody.GetComponent<Renderer>().material );
		scene.doors.SoundOpen();
		Assert.False( scene.doors.closeSound.isPlaying );
		scene.doors.SoundClose();
		Assert.True( scene.doors.openSound.isPlaying && scene.doors.closeSound.isPlaying );
	}
}
