using UnityEngine;

/// <summary>
/// One volume bar of the PC options, behind its two VolumeBarButtons: each press moves the volume
/// (0 to 1) by step, through the scene's VolumeOptionsController, which writes it to the settings.
/// The bar shows one segment per step reached.
/// </summary>
[System.Serializable]
public class VolumeBarController : MonoBehaviour
{
	public enum VolumeType
	{
		Master,
		Music,
		FX
	}

	public VolumeOptionsController volumes;
	public VolumeType volumeType;
	public float step = 0.1f;
	public GameObject[] segments = new GameObject[0];

	public virtual void Update()
	{
		float volume = GetVolume();
		for (int i = 0; i < segments.Length; i++)
			if (segments[i] != null)
				segments[i].SetActive(i < Mathf.RoundToInt(volume * segments.Length));
	}

	float GetVolume()
	{
		if (volumeType == VolumeType.Master) return volumes.MasterVolume;
		if (volumeType == VolumeType.Music) return volumes.MusicVolume;
		return volumes.FXVolume;
	}

	/// <summary>
	/// Right (true) turns the volume up, left down.
	/// </summary>
	public virtual void VolumeButtonDown(bool leftRight)
	{
		float volume = Mathf.Clamp01(GetVolume() + (leftRight ? step : -step));
		if (volumeType == VolumeType.Master) volumes.MasterVolume = volume;
		else if (volumeType == VolumeType.Music) volumes.MusicVolume = volume;
		else volumes.FXVolume = volume;
	}
}
