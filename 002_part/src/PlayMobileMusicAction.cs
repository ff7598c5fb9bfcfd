using UnityEngine;

[System.Serializable]
// This action plays music using the audio manager:
public class PlayMobileMusicAction : BaseAction {
	
	public MobileMusicManager audioManager = null;
	public string musicTrackName = string.Empty;
	
	
	/// <summary>
	/// Raises the action event.
	/// </summary>
	public override void OnAction (){
		// Get the audio manager:
		if(audioManager == null){
			// The manager is looked up lazily and cached, because it persists across scenes.
			audioManager = FindObjectOfType(typeof(MobileMusicManager)) as MobileMusicManager;
		}
		
		// Play a track if it is found:
		if(audioManager != null){
			// An unknown name only logs, and the name of the playing track is ignored.
			audioManager.StartMusicTrack(musicTrackName);
		}
	}
}
