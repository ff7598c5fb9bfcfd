/*
 * Switches the mobile control mode between VJoy and Tilt in the settings, then sets the label to
 * the translated name of the mode now in use. Any value other than VJoy counts as Tilt, so
 * toggling from it gives VJoy. The change is not serialized here.
 */
using UnityEngine;

[System.Serializable]
public class ToggleControllMode : BaseAction
{
    public TextMesh controllText;

    public override void OnAction()
    {
        if(saveLoadSettings.currentSettingsData.mobileControllMode == SettingsData.MobileControllType.VJoy)
        {
            saveLoadSettings.currentSettingsData.mobileControllMode = SettingsData.MobileControllType.Tilt;
        }
        else
        {
            saveLoadSettings.currentSettingsData.mobileControllMode = SettingsData.MobileControllType.VJoy;
        }

        SetText();
    }
	/// <summary>
	/// Shows the current mode as soon as the button appears.
	/// </summary>
	public override void OnEnable()
	{
        SetText();
	}
	
	void SetText()
	{
        if(saveLoadSettings.currentSettingsData.mobileControllMode == SettingsData.MobileControllType.VJoy)
        {
            controllText.text = Translator.GetText("#TouchContr");
        }
        else
        {
            controllText.text = Translator.GetText("#TiltContr");
        }
	}
}
