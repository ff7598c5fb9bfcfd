/*
 * Writes the slider's value into one of three saved volume settings chosen by barType: master,
 * music or SFX. It changes currentSettingsData in memory only; nothing here serializes it.
 */
using UnityEngine;

[System.Serializable]
public class SetVolumeSliderAction : BaseAction
{

    public SliderActionCaller slider;
    public SoundBarType barType;

    [System.Serializable]
    public enum SoundBarType
    {
        MAIN , BACKGROUND, SFX
    }


    /// <summary>
    /// Sets MAIN explicitly, which is also the enum's zero value, so the default is the master bar.
    /// </summary>
    public SetVolumeSliderAction()
    {
        barType = SoundBarType.MAIN;
    }
	
	public override void OnAction()
	{
	    if(slider != null)
	    {
            // Nothing happens without a slider, so an unassigned bar leaves the stored volume as
            // it was.
            switch(barType)
            {
                case SoundBarType.MAIN:
                    // Stored as the slider's 0 to 1, the scale the volume readers use.
                    saveLoadSettings.currentSettingsData.volumeMaster = (float)slider.GetSliderValue();
                    break;
                case SoundBarType.BACKGROUND: 
                    saveLoadSettings.currentSettingsData.volumeMusic = (float)slider.GetSliderValue();
                    break;
                case SoundBarType.SFX:
                    saveLoadSettings.currentSettingsData.volumeSFX = (float)slider.GetSliderValue();
                    break;
            }
	    }
	}
}
