// Stand-in for Lean Touch: gestures that the example and tests raise.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lean {
public class LeanFinger { public Vector2 SwipeDelta; public bool IsOverGui; }

public static class LeanTouch {
	public static Action<LeanFinger> OnFingerSwipe, OnFingerTap;
	public static Action<Vector2> OnDrag;
	public static Action<float> OnPinch;
	public static List<LeanFinger> Fingers = new();
	public static bool GuiInUse;
}
}
