/*
 * Asks OptionsMenuHandle to switch to the menu chosen by optionsEnum when the button fires.
 */
using UnityEngine;

[System.Serializable]
public class ToggleMobilePauseMenu : BaseAction
{

    public OptionsMenuHandle optionsMenuHandleReff;
    public OptionsMenuHandle.SwitchMobileMenuOptions optionsEnum;

    public override void OnAction()
    {
        optionsMenuHandleReff.SwitchScene(optionsEnum);
    }
}
