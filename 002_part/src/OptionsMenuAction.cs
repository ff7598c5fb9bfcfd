/*
 * A menu button whose state field picks what it does. With an Options menu assigned, most choices
 * send menu.ButtonDown a fixed integer code. A few choices call a dedicated Options method or load
 * another scene. With no menu, only the two start-game choices act: they store the mobile control
 * mode, serialize the settings and load SplashScreens. After every action, and on enable, the
 * button redraws its texture and visible target from the Options toggle flags for the four toggle
 * choices.
 */
using UnityEngine;

[System.Serializable]
public class OptionsMenuAction : BaseAction
{
    /// <summary>
    /// Shown while the bound toggle flag is false; DownTexture is shown while it is true. If either
    /// texture is missing, UpdateTextures leaves the material alone.
    /// </summary>
    public Texture2D NormalTexture;
    public Texture2D DownTexture;
    /// <summary>
    /// Activated or deactivated to mirror a toggle flag, but only for FullscreenToggle,
    /// ShadowsToggle, WeatherOnOff and TargetsOnOff.
    /// </summary>
    public Transform visableTarget;
    /// <summary>
    /// Leaving this null switches OnAction to the second switch, where only startGameWithTouch and
    /// startGameWithTilt do anything.
    /// </summary>
    public Options menu;
    public MenuChoice state;
	
	/// <summary>
	/// Syncs the button with the current flags as soon as it is shown, before any press.
	/// </summary>
	public override void OnEnable()
	{
        UpdateTextures();
        UpdateVisibleTarget();
	}
	
	public override void OnAction()
	{
	    // FlightSchool has no case in either switch, so pressing it only runs the refresh at the
	    // end.
	    if(menu != null)
	    {
    	    switch(state)
    	    {
                case MenuChoice.OriginalSoundtrack:
                    menu.ChangeOGSTSettings();
                    break;
                case MenuChoice.InvertY: 
                    menu.ChangeInvertSettings();
                    break;
                case MenuChoice.LoadGame:
                    Application.LoadLevel("SaveMenu");
                    // These static SaveSlot fields record that the save menu was opened from
                    // options and which save slot was current before it opened.
                    SaveSlot.FromOptionsMenu = true;
                    SaveSlot.previousSaveSlot = SaveLoadData.currentSaveSlot;
                    break;
                case MenuChoice.LangBtn:
                    // Set before the Language scene loads, so that scene can tell it was opened
                    // from options.
                    Translator.SetLanguageInOptions = true;
                    Application.LoadLevel("Language");
                    break;
                // The codes do not follow the enum order. Gameplay is enum value 1 but sends 2,
                // and Back is value 3 but sends 0. A new choice therefore needs its own case with
                // its code written out.
                case MenuChoice.Gameplay:
    	            menu.ButtonDown(2);
    	            break;
    	        case MenuChoice.Sound:
    	            menu.ButtonDown(1);
    	            break;
    	        case MenuChoice.Back:
    	            menu.ButtonDown(0);
    	            break;
    	        case MenuChoice.Video:
    	            menu.ButtonDown(3);
    	            break;
    	        case MenuChoice.FullscreenToggle:
    	            menu.ButtonDown(11);
    	            break;
    	        case MenuChoice.ShadowsToggle:
    	            menu.ButtonDown(12);
    	            break;
    	        case MenuChoice.ResolutionLeft:
    	            menu.ButtonDown(13);
    	            break;
    	        case MenuChoice.ResolutionRight:
    	            menu.ButtonDown(14);
    	            break;
    	        case MenuChoice.CancelVideo:
    	            menu.ButtonDown(15);
    	            break;
    	        case MenuChoice.ApplyVideo:
    	            menu.ButtonDown(16);
    	            break;
                case MenuChoice.DifficultyLeft:
    	            menu.ButtonDown(17);
    	            break;
                case MenuChoice.DifficultyRight:
    	            menu.ButtonDown(18);
    	            break;
                // No case sends 19, so codes jump from 18 to 20 here.
                case MenuChoice.ClearSave:
    	            menu.ButtonDown(20);
    	            break;
                case MenuChoice.ControllsMenu:
    	            menu.ButtonDown(21);
    	            break;
                case MenuChoice.WeatherOnOff:
    	            menu.ButtonDown(22);
    	            break;
                case MenuChoice.TargetsOnOff:
    	            menu.ButtonDown(23);
    	            break;
    	        case MenuChoice.OpenDeletionMenu:
    	            menu.ButtonDown(24);
    	            break;
    	        case MenuChoice.AplyControls:
    	            menu.ButtonDown(25);
    	            break;
    	        case MenuChoice.PlaneColLeft:
    	            menu.ButtonDown(26);
    	            break;
    	        case MenuChoice.PlaneColRight:
    	            menu.ButtonDown(27);
    	            break;
    	        case MenuChoice.AALeft:
    	            menu.ButtonDown(28);
    	            break;
    	        case MenuChoice.AARight:
    	            menu.ButtonDown(29);
    	            break;
    	        case MenuChoice.VsyncLeft:
    	            menu.ButtonDown(30);
    	            break;
    	        case MenuChoice.VsyncRight:
    	            menu.ButtonDown(31);
    	            break;
    	        case MenuChoice.voicesOn:
    	            menu.ButtonDown(32);
    	            break;
    	        case MenuChoice.defaultControlls:
    	            menu.ButtonDown(33);
    	            break;
                case MenuChoice.mobileControllsLeft:
    	            menu.ButtonDown(34);
    	            break;
                case MenuChoice.mobileControllsRight:
    	            menu.ButtonDown(35);
    	            break;
                case MenuChoice.TiltMenuOpen:
    	            menu.ButtonDown(36);
    	            break;
            }
    	    
	    }
	    else
	    {
            // Both cases write the control mode and call Serialize before loading SplashScreens,
            // so the chosen mode is saved before the scene changes.
            switch(state)
    	    {
                case MenuChoice.startGameWithTouch:
                    saveLoadSettings.currentSettingsData.mobileControllMode = SettingsData.MobileControllType.VJoy;
                    saveLoadSettings.Serialize();
                    Application.LoadLevel("SplashScreens");
                    break;
                case MenuChoice.startGameWithTilt:
                    saveLoadSettings.currentSettingsData.mobileControllMode = SettingsData.MobileControllType.Tilt;
                    saveLoadSettings.Serialize();
                    Application.LoadLevel("SplashScreens");
                    break;
            }
	    }
	    
        // Runs after the switch, so textures and visibility read the flag values the action above
        // has just changed.
        UpdateTextures();
        UpdateVisibleTarget();
	}
	
	/// <summary>
	/// Shows visableTarget when the matching Options flag is true and hides it when false. Other
	/// choices leave it untouched.
	/// </summary>
	public virtual void UpdateVisibleTarget()
	{
        if(visableTarget == null)
        {
            return;
        }

        switch(state)
	    {
	    case MenuChoice.FullscreenToggle:
	        visableTarget.gameObject.SetActive(menu.FullscreenToggle);
	        break;
        case MenuChoice.ShadowsToggle:
	        visableTarget.gameObject.SetActive(menu.ShadowsToggle);
	        break;
        case MenuChoice.WeatherOnOff:
	        visableTarget.gameObject.SetActive(menu.WeatherToggle);
	        break;
        case MenuChoice.TargetsOnOff:
	        visableTarget.gameObject.SetActive(menu.TargetsToggle);
	        break;
	    }
	}
	
    public virtual void UpdateTextures()
    {
        // Returns early unless the renderer, its material and both textures are present.
        if(renderer == null || renderer.material == null || NormalTexture == null || DownTexture == null)
        {
            return;
            
        }
        
	    if(menu != null)
	    {
            switch(state)
            {
            case MenuChoice.FullscreenToggle:

                // For example, FullscreenToggle true gives DownTexture, and false gives
                // NormalTexture.
                if(!menu.FullscreenToggle)
                    renderer.material.mainTexture = NormalTexture;
                else
	                renderer.material.mainTexture = DownTexture;
                break;
            case MenuChoice.ShadowsToggle:

                if(!menu.ShadowsToggle)
                    renderer.material.mainTexture = NormalTexture;
                else
	                renderer.material.mainTexture = DownTexture;
                break;
            case MenuChoice.WeatherOnOff:

                if(!menu.WeatherToggle)
                    renderer.material.mainTexture = NormalTexture;
                else
	                renderer.material.mainTexture = DownTexture;
                break;
            case MenuChoice.TargetsOnOff:

                if(!menu.TargetsToggle)
                    renderer.material.mainTexture = NormalTexture;
                else
	                renderer.material.mainTexture = DownTexture;
                break;
            }
	        }
	  
    }

    /// <summary>
    /// Unity stores enum fields by their integer value. Inserting or reordering members would
    /// change which choice existing buttons hold, so new members belong at the end.
    /// </summary>
    [System.Serializable]
    public enum MenuChoice
    {
        Sound , Gameplay , Video, Back, FlightSchool, FullscreenToggle, ShadowsToggle, ResolutionLeft,
        ResolutionRight, ApplyVideo, CancelVideo, DifficultyLeft, DifficultyRight, ClearSave, ControllsMenu, WeatherOnOff,
    TargetsOnOff, OpenDeletionMenu, AplyControls, PlaneColLeft, PlaneColRight, LoadGame, InvertY, LangBtn, OriginalSoundtrack, VsyncLeft, VsyncRight, AALeft, AARight,
        voicesOn, defaultControlls, mobileControllsLeft, mobileControllsRight, startGameWithTouch, startGameWithTilt, TiltMenuOpen
    }
}
