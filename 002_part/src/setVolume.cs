/*
 * Each frame, mutes the attached audio source while the dogfight is paused and sets its volume to
 * SFX volume times master volume.
 */
using UnityEngine;


[System.Serializable]
public class SetVolume : MonoBehaviour {

	public virtual void Start() {
	
	}

	public virtual void Update() {
		if(DogfightController.GlobalSpeed !=0)
			audio.mute=false;
		else
			audio.mute=true;

		audio.volume = saveLoadSettings.currentSettingsData.volumeSFX * saveLoadSettings.currentSettingsData.volumeMaster*(1f);		
	}




}
