/*
 * Base class for one menu screen. The manager finds a screen by menuName, then calls StartMenu and
 * EndMenu to show and hide its rootObject. On entry it asks GetMusicTrack which track to play.
 * Subclasses override these virtual hooks to add their own set-up.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class MobileMenuHandle : MonoBehaviour
{
	public string menuName;
	public Texture backgroundImage;
	public Vector2 backgroundImageSize;
	public GameObject rootObject;
	public bool shouldChangeMusicTrack;
	public string[] remasteredMusicTracks;
	public string[] originalMusicTracks;
	public MobileMenuHandle()
	{
		menuName = "Un-Named";
		// This default size is handed to backgroundScaler.originalTextureSize whenever this menu's
		// background image is applied.
		backgroundImageSize = new Vector2(1024f, 576f);
		shouldChangeMusicTrack = true;
		remasteredMusicTracks = new string[0];
		originalMusicTracks = new string[0];
	}
	public virtual void Update()
	{
	}
	public virtual void DonePressed()
	{
	}
	public virtual void StartMenu()
	{
		if (rootObject != null)
		{
			rootObject.SetActive(true);
		}
	}
	public virtual void EndMenu()
	{
		if (rootObject != null)
		{
			rootObject.SetActive(false);
		}
	}
	/// <summary>
	/// Picks a random track from the list that matches the saved soundtrack setting. Random.Range
	/// with int bounds excludes the top value, so the index falls in 0..Length-1. An empty matching
	/// list returns an empty string even if the other list has tracks, and the manager then stops
	/// all music.
	/// </summary>
	public virtual string GetMusicTrack()
	{
		if (saveLoadSettings.currentSettingsData.OGSoundTrack)
		{
			if (originalMusicTracks.Length > 0)
			{
				return originalMusicTracks[UnityEngine.Random.Range(0, originalMusicTracks.Length)];
			}
		}
		else if (remasteredMusicTracks.Length > 0)
		{
			return remasteredMusicTracks[UnityEngine.Random.Range(0, remasteredMusicTracks.Length)];
		}
		return string.Empty;
	}
}
