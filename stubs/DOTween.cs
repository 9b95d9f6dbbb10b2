// Stand-in for DOTween: linear tweens, driven each frame by a behaviour of its own.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
public enum Ease { Linear }

public class Tween {
	internal float delay, duration;
	internal Action<float> moveBy;
	public Tween SetDelay( float delay ) { this.delay = delay; return this; }
	public Tween SetEase( Ease ease ) => this;
	public Tween SetId( object id ) => this;
}

public class DOTween : MonoBehaviour {
	static List<Tween> tweens;

	public static Tween To( Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration ) =>
		Add( new Tween { duration = duration, moveBy = t => setter( Vector3.Lerp( getter(), endValue, t ) ) } );

	public static Tween To( Func<float> getter, Action<float> setter, float endValue, float duration ) =>
		Add( new Tween { duration = duration, moveBy = t => setter( getter() + ( endValue - getter() ) * t ) } );

	static Tween Add( Tween tween )
	{
		if( tweens == null ) { tweens = new(); new GameObject().AddComponent<DOTween>(); }
		tweens.Add( tween );
		return tween;
	}

	/// After its delay, a tween moves the frame's share of the way left.
	void Update() => tweens.RemoveAll( t => {
		if( ( t.delay -= Time.deltaTime ) > 0f ) return false;
		float share = t.duration > Time.deltaTime ? Time.deltaTime / t.duration : 1f;
		t.duration -= Time.deltaTime;
		t.moveBy( share );
		return share == 1f;
	} );
}
}
