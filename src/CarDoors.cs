/*
 * Plays one of two assigned audio sources when SoundOpen or SoundClose is called.
 */
using UnityEngine;

public class CarDoors : MonoBehaviour {

	public AudioSource openSound;
	public AudioSource closeSound;

	public void SoundOpen() 
	{
		openSound.Play();
	}

	public void SoundClose() 
	{
		closeSound.Play();
	}
}
