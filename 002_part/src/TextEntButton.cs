/*
 * Calls SettupInput on the assigned PilotNameInput each time the button fires.
 */
using UnityEngine;

[System.Serializable]
public class TextEntButton : BaseAction
{

    public PilotNameInput NameScript;
    
	public override void OnAction()
	{
        NameScript.SettupInput();
	}
}
