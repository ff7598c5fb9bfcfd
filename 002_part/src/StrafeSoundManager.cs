using UnityEngine;

/// <summary>
/// Holds the looping sound of each kind of sound object and gives it to the objects that register.
/// </summary>
[System.Serializable]
public class StrafeSoundManager : MonoBehaviour {
	
	private static StrafeSoundManager instance;
	
	/// <summary>
	/// One clip per SoundObject, in its order.
	/// </summary>
	public AudioClip[] soundClips = new AudioClip[0];
	
	public static StrafeSoundManager GetInstance() {
		return instance;
	}
	
	public virtual void Awake() {
		instance = this;
	}
	
	public virtual void RegisterNewSoundObject(SoundObject soundObject, Transform objectTrans) {
		int index = (int)soundObject;
		if(index >= this.soundClips.Length || this.soundClips[index] == null) {
			return;
		}
		AudioSource source = (AudioSource)objectTrans.gameObject.AddComponent(typeof(AudioSource));
		source.clip = this.soundClips[index];
		source.loop = true;
		source.volume = saveLoadSettings.currentSettingsData.volumeSFX * saveLoadSettings.currentSettingsData.volumeMaster;
		source.Play();
	}
}
