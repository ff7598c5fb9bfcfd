using UnityEngine;

/// <summary>
/// Reads the mission's intro aloud: the clip for Diary.CurrentMissionID, once per mission.
/// </summary>
[System.Serializable]
public class VoiceOverManager : MonoBehaviour {

	public AudioClip[] VoiceOvers;

	bool started;

	public void StartSound() {
		if(started || Diary.CurrentMissionID >= VoiceOvers.Length)
			return;
		started = true;
		audio.clip = VoiceOvers[Diary.CurrentMissionID];
		audio.volume = saveLoadSettings.currentSettingsData.volumeSFX * saveLoadSettings.currentSettingsData.volumeMaster;
		audio.Play();
	}

	public void StopSounds() {
		audio.Stop();
	}
}
