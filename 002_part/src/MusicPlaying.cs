/*
 * Swaps the clip on this object's AudioSource and starts playing it; Start and Update do nothing.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MusicPlaying : MonoBehaviour
{
	public AudioClip SoundPlaying;
	
	virtual public void Start()
	{
	}
	
	virtual public void Update()
	{
	
	}
	
	virtual public void SettupNewTrack(AudioClip NewSound)
	{
		audio.clip = NewSound;
		audio.Play();
	}
}
