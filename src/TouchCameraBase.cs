/*
 * Turns touch swipes, drags, pinches, double taps and mouse scroll into smoothed camera rotation
 * and zoom for subclasses to apply. Input handlers write into movement; each frame Update runs the
 * subclass's updateBase step, which adds movement to rotation and applies zoom, then CameraUpdate
 * pulls both back inside their limits and decays movement. Subclasses must set updateBase in
 * Start, since Update calls it unchecked.
 */
using UnityEngine;
using Lean;
using DG.Tweening;

/// This class contains the base camera controls that the other scripts build on.
public class TouchCameraBase : MonoBehaviour 
{
	protected delegate void UpdateBase();

	[Header( "Zoom" )]
	public float minZoom = 60f;
	public float maxZoom = 100f;
	public float mouseZoomSpeed = 0.1f;
	public float zoomSpeed = 0.1f;
	public float zoomSmooth = 10f;
	public float zoomBorderSmooth = 0.1f;

	[Header( "Rotation" )]
	public float minRotationX = 0f;
	public float maxRotationX = 90f;
	public float minRotationY = 0f;
	public float maxRotationY = 360f;
	public float dragSpeed = 0.1f;
	public float swipeSpeed = 0.1f;
	public float rotationSmooth = 10f;
	public float rotationBorderSmooth = 0.1f;

	[Header( "Reset" )]
	public float tweenDuration = 0.5f;
	public float tweenDelay = 0f;
	public Ease tweenEase = Ease.Linear;
	public Vector3 resetRotation = Vector3.zero;
	public float resetZoom = 0f;
	public float doubleTapTime = 0.5f;
	public float screensaverDelay = 0.5f;
	protected float tapTimer = 0f;

	protected Vector3 movement = Vector3.zero;
	protected Vector3 rotation = Vector3.zero;
	protected float zoom = 0f;
	protected UpdateBase updateBase;

	
	protected virtual void Start()
	{
		// Seeded from the current orientation so the first frame does not snap to zero.
		rotation = transform.localRotation.eulerAngles;
	}


	void OnEnable()
	{
		LeanTouch.OnFingerSwipe += OnSwipe;
		LeanTouch.OnDrag += OnDrag;
		LeanTouch.OnPinch += OnPinch;
		LeanTouch.OnFingerTap += OnFingerTap;
	}


	void OnDisable()
	{
		LeanTouch.OnFingerSwipe -= OnSwipe;
		LeanTouch.OnDrag -= OnDrag;
		LeanTouch.OnPinch -= OnPinch;
		LeanTouch.OnFingerTap -= OnFingerTap;
	}


	void Update()
	{
		updateBase();
		CameraUpdate();
		CheckMouse();
	}


	/// <summary>
	/// Limits are soft: each frame a value moves the border-smooth fraction back toward its range,
	/// so x at 100 with max 90 and 0.1 becomes 99.
	/// </summary>
	void CameraUpdate()
	{
		// Rotation
		rotation.x -= ( rotation.x - ClampAngle( rotation.x, minRotationX, maxRotationX ) ) * rotationBorderSmooth;
		// Let y rotation over wrap around margins.
		if( ( maxRotationY - minRotationY ) < 360f )
			rotation.y -= ( rotation.y - ClampAngle( rotation.y, minRotationY, maxRotationY ) ) * rotationBorderSmooth;
		
		transform.localRotation = Quaternion.Euler( rotation );

		// Zoom
		zoom += movement.z;
		zoom -= ( zoom - Mathf.Clamp( zoom, minZoom, maxZoom ) ) * zoomBorderSmooth;

		// Relax
		if( movement != Vector3.zero )
			movement = Vector3.Lerp( movement, Vector3.zero, Time.deltaTime * rotationSmooth );
	}


	void OnSwipe( LeanFinger finger )
	{
		// Ignored with two or more fingers so a pinch does not also rotate.
		if( !LeanTouch.GuiInUse && LeanTouch.Fingers.Count <= 1 )
			movement = finger.SwipeDelta * swipeSpeed;
	}


	void OnDrag( Vector2 delta )
	{
		// Assigning the two-dimensional delta also zeroes movement.z, cancelling leftover zoom
		// momentum.
		if( !LeanTouch.GuiInUse )
			movement = delta * dragSpeed;
	}


	void OnPinch( float scale )
	{
		// Spreading fingers (scale above 1) lowers zoom; scale 1.2 with zoomSpeed 0.1 subtracts
		// 0.02.
		if( !LeanTouch.GuiInUse )
			movement.z -= ( scale - 1f ) * zoomSpeed;
	}

	public void OnFingerTap( LeanFinger finger )
	{
		if( finger.IsOverGui ) return;

		// tapTimer starts at 0, so a tap within doubleTapTime of startup also counts as a double
		// tap.
		float timeSinceTap = Time.time - tapTimer;

		if( timeSinceTap < doubleTapTime ) 
		{
			// Double click code here.
			Reset();
		}
			
		tapTimer = Time.time;
	}


	void CheckMouse()
	{
		movement.z -= Input.mouseScrollDelta.y * mouseZoomSpeed;
	}


	public void GoTo( Vector3 toRot, float toZoom, float duration, float delay )
	{
		// Both tweens share one id, so they can be addressed together by it.
		DOTween.To(()=> rotation, r=> rotation = r , toRot, duration )
			.SetDelay( delay )
			.SetEase( tweenEase )
			.SetId( "camera-movement" );

		DOTween.To(()=> zoom, x=> zoom = x , toZoom, duration )
			.SetDelay( delay )
			.SetEase( tweenEase )
			.SetId( "camera-movement" );
	}


	public void Reset() 
	{	
		GoTo( resetRotation, resetZoom, tweenDuration, tweenDelay );
	}


	public void ResetForScreensaver()
	{
		// Zero duration: values jump to the reset pose once screensaverDelay has passed.
		GoTo( resetRotation, resetZoom, 0f, screensaverDelay );
	}


	float ClampAngle(float angle, float min, float max)
	{
		// Folds by at most one turn: -370 becomes -10, which then clamps to a min of 0.
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp (angle, min, max);
	}

}
