/*
 * Keeps three public volume fields in step with the saved settings. Start loads the fields from
 * currentSettingsData, replacing the 100, 60 and 80 defaults. Update writes them back every frame,
 * so edits to the fields reach the settings, while settings changed elsewhere after Start get
 * overwritten.
 */
using UnityEngine;

[System.Serializable]
public class VolumeOptionsController : MonoBehaviour
{

	public float MasterVolume = 100;
	public float MusicVolume = 60;
	public float FXVolume = 80;
    
	    // Use this for initialization
    	public virtual void Start ()
    	{
    	
			MasterVolume = saveLoadSettings.currentSettingsData.volumeMaster;

			MusicVolume = saveLoadSettings.currentSettingsData.volumeMusic;

			FXVolume = saveLoadSettings.currentSettingsData.volumeSFX;
    	}
    	
    	// Update is called once per frame
    	public virtual void Update ()
    	{
			
    	
			saveLoadSettings.currentSettingsData.volumeMaster = MasterVolume;
			
			saveLoadSettings.currentSettingsData.volumeMusic = MusicVolume;
			
			saveLoadSettings.currentSettingsData.volumeSFX = FXVolume;

    	}
    	

		public virtual void Main ()
		{
		}
}
