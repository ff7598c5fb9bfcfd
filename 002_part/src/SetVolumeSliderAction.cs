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
    /// Defaults new instances to the master volume bar.
    /// </summary>
    public SetVolumeSliderAction()
    {
        barType = SoundBarType.MAIN;
    }
	
	public override void OnAction()
	{
	    if(slider != null)
	    {
            switch(barType)
            {
                case SoundBarType.MAIN:
                    // Slider range 0 to 1 is stored as 0 to 100; 0.6 becomes 60.
                    saveLoadSettings.currentSettingsData.volumeMaster = (float)(100 * slider.GetSliderValue());
                    break;
                case SoundBarType.BACKGROUND: 
                    saveLoadSettings.currentSettingsData.volumeMusic = (float)(100 * slider.GetSliderValue());
                    break;
                case SoundBarType.SFX:
                    saveLoadSettings.currentSettingsData.volumeSFX = (float)(100 * slider.GetSliderValue());
                    break;
            }
	    }
	}
}
