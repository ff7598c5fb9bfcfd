using UnityEngine;

/// <summary>
/// The player's settings, saved to one file by saveLoadSettings: language, volumes (0 to 1),
/// key bindings and the mobile control mode and tilt.
/// </summary>
[System.Serializable]
public class SettingsData
{
	public enum MobileControllType
	{
		VJoy = 0,
		Tilt
	}

	public string language = string.Empty;
	public float volumeMaster = 1f;
	public float volumeMusic = 1f;
	public float volumeSFX = 1f;
	public bool OGSoundTrack = false;
	public bool invertYAxis = false;
	public MobileControllType mobileControllMode = MobileControllType.VJoy;
	public float mobileCalabAjust = 0f;
	public Vector2 mobileTiltSens = new Vector2(0.5f, 0.5f);
	public ControllSettings[] newkeyBindingsPrime = NewBindings();
	public ControllSettings[] newkeyBindingsSec = NewBindings();

	static ControllSettings[] NewBindings()
	{
		ControllSettings[] bindings = new ControllSettings[System.Enum.GetNames(typeof(InputRequest)).Length];
		for (int i = 0; i < bindings.Length; i++) bindings[i] = new ControllSettings();
		return bindings;
	}
}
