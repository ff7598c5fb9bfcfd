using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns a sound object at a position, playing one of the named clips (Resources), picked at
/// random. Nothing plays while Paused or when masterSFXVolume is 0, nor when `limit` sounds of the
/// same tier are still playing, nor when the clip is missing.
/// </summary>
public static class SFXSpawn
{
	public static float masterSFXVolume = 1f;
	public static bool Paused = false;

	static List<AudioSource> playing = new List<AudioSource>();
	static List<int> playingTiers = new List<int>();

	public static void PlaySound(Vector3 position, string[] names, int soundTier, int limit)
	{
		if (Paused || masterSFXVolume == 0 || names.Length == 0)
			return;

		int sameTier = 0;
		for (int i = playing.Count - 1; i >= 0; i--)
		{
			if (playing[i] == null || !playing[i].isPlaying)
			{
				playing.RemoveAt(i);
				playingTiers.RemoveAt(i);
			}
			else if (playingTiers[i] == soundTier)
			{
				sameTier++;
			}
		}
		if (sameTier >= limit)
			return;

		AudioClip clip = Resources.Load<AudioClip>(names[Random.Range(0, names.Length)]);
		if (clip == null)
			return;

		GameObject soundObject = new GameObject("SFX " + clip.name);
		soundObject.transform.position = position;
		AudioSource source = (AudioSource)soundObject.AddComponent(typeof(AudioSource));
		source.clip = clip;
		source.volume = masterSFXVolume * saveLoadSettings.currentSettingsData.volumeSFX * saveLoadSettings.currentSettingsData.volumeMaster;
		source.Play();
		Object.Destroy(soundObject, clip.length);
		playing.Add(source);
		playingTiers.Add(soundTier);
	}
}
