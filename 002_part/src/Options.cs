/*
 * Turns the options menu's button codes into setting changes: ButtonDown either switches tabs or
 * edits a value, and then always calls ShowValues to refresh every label. Video choices are held
 * in private fields (resolution and anti-aliasing as indexes, plus vsync, fullscreen and shadows)
 * and reach the engine only through ApplyVideo. ReadVideo resets those fields from the live screen
 * and quality state. Every other setting is written straight to SaveLoadData.currentSaveData,
 * saveLoadSettings.currentSettingsData or PlayerPrefs. Awake must run ReadVideo before ShowValues,
 * because the labels index Screen.resolutions and AntiAliasingLevels with those fields.
 */
using UnityEngine;

/// <summary>
/// The PC options, behind OptionsMenuAction's codes and KeyBindButton. Tabs: 0 sound, 1 gameplay,
/// 2 video, 3 controls, 4 "clear the save?", 5 tilt. Video changes wait for apply; the
/// others take effect at once, and back saves the settings and the game.
/// </summary>
[System.Serializable]
public class Options : MonoBehaviour
{
	/// <summary>
	/// Indexed by tab number; ShowTab activates only the entry equal to it and skips null entries.
	/// </summary>
	public GameObject[] tabs = new GameObject[0];
	public TextMesh resolutionText;
	public TextMesh antiAliasingText;
	public TextMesh vsyncText;
	public TextMesh difficultyText;
	public TextMesh planeColourText;
	public TextMesh mobileControlsText;
	public GameObject voicesTick;
	/// <summary>
	/// Indexed directly by the saved difficulty, which ButtonDown keeps in 0 to 2, so this needs at
	/// least three entries.
	/// </summary>
	public string[] difficultyHashTags = {"#Easy", "#Medium", "#Hard"};
	/// <summary>
	/// With no entries the colour label is left alone, and cycling stores 0 because Step then
	/// counts modulo 1.
	/// </summary>
	public string[] planeColourHashTags = new string[0];
	// The quality levels used with shadows off and on.
	public int noShadowsQuality = 2;
	public int shadowsQuality = 3;
	public string backLevel = "MainMenu";

	public bool FullscreenToggle;
	public bool ShadowsToggle;
	public bool WeatherToggle;
	public bool TargetsToggle;

	/// <summary>
	/// antiAliasing stores an index into this list, not a sample count; for example, index 2 means
	/// 4.
	/// </summary>
	static readonly int[] AntiAliasingLevels = {0, 2, 4, 8};
	int resolution;
	int antiAliasing;
	int vsync;

	public virtual void Awake()
	{
		ReadVideo();
		WeatherToggle = PlayerPrefs.GetInt("Weather", 1) == 1;
		TargetsToggle = SaveLoadData.currentSaveData.Targets;
		ShowTab(0);
		ShowValues();
	}

	/// <summary>
	/// Takes the video choices back to what the screen and quality settings are now.
	/// </summary>
	void ReadVideo()
	{
		FullscreenToggle = Screen.fullScreen;
		ShadowsToggle = QualitySettings.GetQualityLevel() >= shadowsQuality;
		resolution = 0;
		// The last matching mode wins; if no mode matches the current size, index 0 is kept.
		for (int i = 0; i < Screen.resolutions.Length; i++)
			if (Screen.resolutions[i].width == Screen.width && Screen.resolutions[i].height == Screen.height)
				resolution = i;
		// A sample count that is not in the list makes IndexOf return -1, which falls back to
		// index 0.
		antiAliasing = System.Array.IndexOf(AntiAliasingLevels, QualitySettings.antiAliasing);
		if (antiAliasing < 0) antiAliasing = 0;
		vsync = QualitySettings.vSyncCount;
	}

	void ApplyVideo()
	{
		Resolution chosen = Screen.resolutions[resolution];
		Screen.SetResolution(chosen.width, chosen.height, FullscreenToggle);
		// A quality level brings its own anti-aliasing and vsync, so those are set after it.
		QualitySettings.SetQualityLevel(ShadowsToggle ? shadowsQuality : noShadowsQuality);
		QualitySettings.antiAliasing = AntiAliasingLevels[antiAliasing];
		QualitySettings.vSyncCount = vsync;
	}

	void ShowTab(int tab)
	{
		for (int i = 0; i < tabs.Length; i++)
			if (tabs[i] != null)
				tabs[i].SetActive(i == tab);
	}

	void ShowValues()
	{
		if (resolutionText != null) resolutionText.text = Screen.resolutions[resolution].width + " x " + Screen.resolutions[resolution].height;
		if (antiAliasingText != null) antiAliasingText.text = AntiAliasingLevels[antiAliasing].ToString();
		if (vsyncText != null) vsyncText.text = vsync.ToString();
		if (difficultyText != null) difficultyText.text = Translator.GetText(difficultyHashTags[SaveLoadData.currentSaveData.Difficulty]);
		// The modulo keeps a stored colour in range; for example, PlaneColour 5 with three tags
		// shows tag 2.
		if (planeColourText != null && planeColourHashTags.Length > 0) planeColourText.text = Translator.GetText(planeColourHashTags[PlayerPrefs.GetInt("PlaneColour") % planeColourHashTags.Length]);
		if (mobileControlsText != null) mobileControlsText.text = Translator.GetText(saveLoadSettings.currentSettingsData.mobileControllMode == SettingsData.MobileControllType.Tilt ? "#TiltContr" : "#TouchContr");
		if (voicesTick != null) voicesTick.SetActive(PlayerPrefs.GetInt("Voices", 1) == 1);
	}

	/// <summary>
	/// Wraps an index one step around 0 to count-1, adding count first so the sum stays
	/// non-negative; for example, Step(0, 4, -1) = 3 and Step(3, 4, 1) = 0.
	/// </summary>
	static int Step(int value, int count, int by)
	{
		return (value + count + by) % count;
	}

	public virtual void ChangeOGSTSettings()
	{
		saveLoadSettings.currentSettingsData.OGSoundTrack = !saveLoadSettings.currentSettingsData.OGSoundTrack;
		saveLoadSettings.Serialize();
	}

	public virtual void ChangeInvertSettings()
	{
		saveLoadSettings.currentSettingsData.invertYAxis = !saveLoadSettings.currentSettingsData.invertYAxis;
		saveLoadSettings.Serialize();
	}

	public virtual void ButtonDown(int code)
	{
		switch (code)
		{
		case 0:
			// Both saves are written before the level change; this branch is the only place in
			// this class that calls SaveLoadData.SaveCurrentData.
			saveLoadSettings.Serialize();
			SaveLoadData.SaveCurrentData();
			Application.LoadLevel(backLevel);
			break;
		case 1: ShowTab(0); break;
		case 2: ShowTab(1); break;
		case 3: ShowTab(2); break;
		case 21: ShowTab(3); break;
		case 24: ShowTab(4); break;
		case 36: ShowTab(5); break;
		case 11: FullscreenToggle = !FullscreenToggle; break;
		case 12: ShadowsToggle = !ShadowsToggle; break;
		// Codes 13, 14 and 28 to 31 only move the pending choice; code 16 applies it to the screen
		// and code 15 discards it.
		case 13: resolution = Step(resolution, Screen.resolutions.Length, -1); break;
		case 14: resolution = Step(resolution, Screen.resolutions.Length, 1); break;
		case 15: ReadVideo(); break;
		case 16: ApplyVideo(); break;
		case 28: antiAliasing = Step(antiAliasing, AntiAliasingLevels.Length, -1); break;
		case 29: antiAliasing = Step(antiAliasing, AntiAliasingLevels.Length, 1); break;
		case 30: vsync = Step(vsync, 3, -1); break;
		case 31: vsync = Step(vsync, 3, 1); break;
		// Difficulty wraps, so stepping down from 0 gives 2.
		case 17: SaveLoadData.currentSaveData.Difficulty = Step(SaveLoadData.currentSaveData.Difficulty, 3, -1); break;
		case 18: SaveLoadData.currentSaveData.Difficulty = Step(SaveLoadData.currentSaveData.Difficulty, 3, 1); break;
		case 23:
			TargetsToggle = !TargetsToggle;
			// This stays in currentSaveData until SaveLoadData.SaveCurrentData is called, which
			// only code 0 does.
			SaveLoadData.currentSaveData.Targets = TargetsToggle;
			break;
		case 22:
			WeatherToggle = !WeatherToggle;
			PlayerPrefs.SetInt("Weather", WeatherToggle ? 1 : 0);
			break;
		case 32: PlayerPrefs.SetInt("Voices", PlayerPrefs.GetInt("Voices", 1) == 1 ? 0 : 1); break;
		// Math.Max keeps the count at least 1, so an empty tag list cannot cause a modulo by zero.
		case 26: PlayerPrefs.SetInt("PlaneColour", Step(PlayerPrefs.GetInt("PlaneColour"), System.Math.Max(1, planeColourHashTags.Length), -1)); break;
		case 27: PlayerPrefs.SetInt("PlaneColour", Step(PlayerPrefs.GetInt("PlaneColour"), System.Math.Max(1, planeColourHashTags.Length), 1)); break;
		case 34:
		case 35:
			// Codes 34 and 35 both flip between Tilt and VJoy; the label shows the touch text for
			// any mode other than Tilt.
			saveLoadSettings.currentSettingsData.mobileControllMode = saveLoadSettings.currentSettingsData.mobileControllMode == SettingsData.MobileControllType.Tilt ? SettingsData.MobileControllType.VJoy : SettingsData.MobileControllType.Tilt;
			saveLoadSettings.Serialize();
			break;
		case 25: saveLoadSettings.Serialize(); break;
		case 33: BindingTest.DefaultControlls(); break;
		// Clearing the save (asked on tab 4) leaves no game to play: back to the save menu.
		case 20:
			SaveLoadData.ClearSaveSlot(SaveLoadData.currentSaveSlot);
			Application.LoadLevel("SaveMenu");
			break;
		}
		// Runs after every code, including unknown codes and code 0, because LoadLevel does not
		// leave the method.
		ShowValues();
	}
}
