// Stand-in for the Unity engine: what src/ uses, and Application.RunFrame, which plays the engine's loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
public class HeaderAttribute : Attribute { public HeaderAttribute( string header ) {} }

public class Object {
	public string name;
	/// <summary>
	/// Only null is false here; in Unity a destroyed object is false as well.
	/// </summary>
	public static implicit operator bool( Object o ) => o is not null;
}

public class GameObject : Object {
	internal static List<GameObject> all = new();
	internal List<Component> components = new();
	public Transform transform;

	public GameObject() { all.Add( this ); transform = AddComponent<Transform>(); }

	/// <summary>
	/// Unity also sends Awake here; this stub sends only OnEnable, through the enabled setter.
	/// </summary>
	public T AddComponent<T>() where T : Component, new()
	{
		var c = new T { gameObject = this };
		components.Add( c );
		if( c is MonoBehaviour b ) b.enabled = true;
		return c;
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() where T : Component => gameObject.components.OfType<T>().FirstOrDefault();
	public T GetComponentInChildren<T>() where T : Component => GetComponent<T>() ?? GameObject.all.Where( g => g.transform.parent == transform )
		.Select( g => g.transform.GetComponentInChildren<T>() ).FirstOrDefault( c => c );
}

public class Transform : Component {
	public Transform parent;
	public Vector3 localPosition;
	public Quaternion localRotation;
}

public class MonoBehaviour : Component {
	bool isEnabled;
	internal bool started;
	public bool enabled { get => isEnabled; set { if( isEnabled != value ) Send( ( isEnabled = value ) ? "OnEnable" : "OnDisable" ); } }

	/// Calls the first method of that name, from this type up.
	internal void Send( string message )
	{
		for( var t = GetType(); t != null; t = t.BaseType ) {
			var m = t.GetMethod( message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
			if( m != null ) { m.Invoke( this, null ); return; }
		}
	}
}

public class Camera : Component { public float fieldOfView = 60f; }
public class Material : Object {}
public class Renderer : Component { public Material material; }
public class AudioSource : Component {
	public bool isPlaying;
	/// <summary>
	/// Unity's isPlaying turns false when the clip ends; here it stays true.
	/// </summary>
	public void Play() => isPlaying = true;
}

public record struct Vector2( float x, float y ) {
	public static Vector2 operator *( Vector2 v, float f ) => new( v.x * f, v.y * f );
	public static implicit operator Vector3( Vector2 v ) => new( v.x, v.y, 0f );
}

public record struct Vector3( float x, float y, float z ) {
	public static Vector3 zero => default;
	public static Vector3 Lerp( Vector3 a, Vector3 b, float t )
	{
		t = Mathf.Clamp( t, 0f, 1f );
		return new( a.x + ( b.x - a.x ) * t, a.y + ( b.y - a.y ) * t, a.z + ( b.z - a.z ) * t );
	}
}

/// <summary>
/// Holds euler angles as given, so -2 stays -2; Unity's eulerAngles comes back in 0 to 360.
/// </summary>
public record struct Quaternion( Vector3 eulerAngles ) {
	public static Quaternion Euler( Vector3 euler ) => new( euler );
}

public static class Mathf {
	public static float Clamp( float value, float min, float max ) => Math.Clamp( value, min, max );
}

public static class Time { public static float time, deltaTime; }

public enum KeyCode { None, Escape }
public enum RuntimePlatform { LinuxPlayer, Android }

public static class Input {
	/// Set for one frame; RunFrame clears them.
	public static KeyCode keyUp;
	public static Vector2 mouseScrollDelta;
	public static bool GetKeyUp( KeyCode key ) => key == keyUp;
}

public static class Application {
	public static RuntimePlatform platform;
	public static event Action quitting;
	public static void Quit() => quitting?.Invoke();

	/// One frame: Start once, then Update, on every enabled behaviour.
	public static void RunFrame( float deltaTime )
	{
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		// The list is copied first, so objects added during a frame start on the next one.
		foreach( var b in GameObject.all.SelectMany( g => g.components ).OfType<MonoBehaviour>().ToList() ) {
			if( !b.enabled ) continue;
			if( !b.started ) { b.started = true; b.Send( "Start" ); }
			b.Send( "Update" );
		}
		Input.keyUp = KeyCode.None;
		Input.mouseScrollDelta = default;
	}
}
}
