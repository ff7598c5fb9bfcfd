using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MobileMusicManager : MonoBehaviour {
	
	// Target audio source:
	public AudioSource audioSource;
	public float audioFadeTime = 1.5f;

	// These will be used to load the audio files:
	public string musicClipsLocation = string.Empty;
	public string[] musicClipsToLoad = new string[0];
	
	// Holds the music clips:
	private Dictionary<string, AudioClip> loadedAudioClips = new Dictionary<string, AudioClip>();
	
	// If this is the first (master) audio manager:
	public bool firstAudioManager = false;
	
	private MusicState musicState = MusicState.WAITING;
	private AudioClip nextAudioClip = null;
	private string currentlyPlayingTrack = string.Empty;
	private float currentVolumeTime = 0.0f;

	
	// API for other scripts to start the music:
	public void StartMusicTrack(string trackName){
		// Only a known clip that differs from the current track starts a fade, so asking again for
		// the playing track does not restart it. Note that a repeat request also reaches the
		// "could not be found" log.
		if(loadedAudioClips.ContainsKey(trackName) && currentlyPlayingTrack != trackName){
			// Get the audio clip:
			nextAudioClip = loadedAudioClips[trackName];
			
			currentlyPlayingTrack = trackName;
			
			// The old track fades down first. The new clip is swapped in only once the volume
			// reaches zero.
			musicState = MusicState.FADE_DOWN;
		}else{
			Debug.Log("Audio Track: " + trackName + " could not be found.");
		}
	}
	
	
	// API for other scripts to stop the music:
	public void StopAllMusic(){
		// This fades to silence and then waits. The clip is left assigned, and nothing stops it
		// playing at zero volume.
		musicState = MusicState.SOPPING;
		
		// Clearing the name lets the same track be started again after a stop.
		currentlyPlayingTrack = string.Empty;
	}
	
	
	/// <summary>
	/// Every scene that holds a copy enables one. The first survivor keeps the loaded clips across
	/// scene loads, and later copies destroy themselves.
	/// </summary>
	void OnEnable(){
		// Destroy any duplicate audio managers:
		MobileMusicManager[] managers = FindObjectsOfType(typeof(MobileMusicManager)) as MobileMusicManager[];
		// Also check if this is the first manager:
		if(managers.Length > 1){
			foreach(MobileMusicManager m in managers){
				// Every manager not yet marked first is destroyed, including this one when it is
				// the newcomer.
				if(!m.firstAudioManager){
					DestroyObject(m.gameObject);
				}
			}
			// A newcomer has just been destroyed, so it must not load clips or mark itself
			// persistent.
			if(!firstAudioManager){
				return;
			}
		}
		// Clips load only before the flag is set, so a re-enabled master does not load them again.
		if(!firstAudioManager){
			// Load in the audio clips:
			for(int index = 0; index < musicClipsToLoad.Length; index++){
				// Duplicate names in the list are skipped, because Dictionary.Add would throw on a
				// repeated key.
				if(!loadedAudioClips.ContainsKey(musicClipsToLoad[index])){
					// Load in the audio clip:
					AudioClip clip = Resources.Load<AudioClip>(musicClipsLocation + musicClipsToLoad[index]);
					
					// If it loaded in, then add it to our loaded clips:
					if(clip != null){
						loadedAudioClips.Add(musicClipsToLoad[index], clip);
					}
				}
			}
		}
		// Sets this to not be destroyed when reloading scene
		DontDestroyOnLoad(transform.gameObject);
		// Setting this after loading stops later OnEnable calls from destroying this manager or
		// reloading its clips.
		firstAudioManager = true;
		
		// load settings from save
		LoadSetings();
	}
	
	
    // Update is called once per frame
    void Update () {
	switch(musicState){
	case MusicState.FADE_DOWN:
		UpdateFadeDown();
		break;
		
	case MusicState.FADE_UP:
		UpdateFadeUp();
		break;
		
	case MusicState.SOPPING:
		UpdateStopping();
		break;
		
	case MusicState.WAITING:
		break;
	}
}
	
	/// <summary>
	/// This uses the same volume timer as the fades. For example, at 0.75 s with a fade time of 1.5
	/// s the volume starts at half and then falls to zero.
	/// </summary>
	private void UpdateStopping(){
		// Has this played out yet?
		currentVolumeTime -= Time.deltaTime;
		// InverseLerp clamps to 0..1, so a timer that overshoots never produces a negative volume.
		SetAudioVolume(Mathf.InverseLerp(0, audioFadeTime, currentVolumeTime));
		
		// If the current volume is 0, then stop fading:
		if(currentVolumeTime <= 0){	
			musicState = MusicState.WAITING;
		}
	}
	
	
	private void UpdateFadeDown(){
		// Has this played out yet?
		currentVolumeTime -= Time.deltaTime;
		SetAudioVolume(Mathf.InverseLerp(0, audioFadeTime, currentVolumeTime));
		
		// If the current volume is 0, then change to the next track:
		if(currentVolumeTime <= 0){	
			// Play the next track:
			SetAudioClip(nextAudioClip);
			// The timer is now at or below zero, and fading up counts it back to audioFadeTime.
			musicState = MusicState.FADE_UP;
		}
	}
	
	private void UpdateFadeUp(){
		// Has this played out yet?
		currentVolumeTime += Time.deltaTime;
		SetAudioVolume(Mathf.InverseLerp(0, audioFadeTime, currentVolumeTime));
		
		// If the current volume is at full, then stop fading:
		if(currentVolumeTime >= audioFadeTime){	
			musicState = MusicState.WAITING;
		}
	}
	
	private void SetAudioVolume(float fadeFraction){
		if(audioSource != null){
			// The fade fraction is scaled by the master and music settings. For example, 0.5 × 0.8
			// × 0.5 gives 0.2.
			audioSource.volume = Mathf.Clamp01(fadeFraction * (saveLoadSettings.currentSettingsData.volumeMaster * saveLoadSettings.currentSettingsData.volumeMusic));
		}
	}
	
	private void SetAudioClip(AudioClip clip){
		if(audioSource != null && clip != null){
			audioSource.clip = clip;
			audioSource.Play();
		}
	}
	
	/// <summary>
	/// The save folder must be set before deserializing, or the settings used for volume cannot be
	/// read.
	/// </summary>
	private void LoadSetings(){
		// if there is no save folder then set it ( GamePlay save settings bootup scene)
		if(saveLoadSettings.SaveFolder == string.Empty){
			saveLoadSettings.SetSaveFolder();
		}
		saveLoadSettings.DeserializeFunc();
	}
}
