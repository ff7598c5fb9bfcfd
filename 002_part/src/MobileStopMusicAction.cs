using UnityEngine;

[System.Serializable]
// This action stops the currently playing music:
public class MobileStopMusicAction : BaseAction {
	
	public MobileMusicManager audioManager = null;
	
	
	/// <summary>
	/// Raises the action event.
	/// </summary>
	public override void OnAction (){
		// Get the audio manager:
		if(audioManager == null){
			// The lookup runs only while no manager is assigned. After that the found one is
			// cached.
			audioManager = FindObjectOfType(typeof(MobileMusicManager)) as MobileMusicManager;
		}
		
		// Stop:
		if(audioManager != null){
			// If no manager exists in the scene, the action does nothing.
			audioManager.StopAllMusic();
		}
	}
}
