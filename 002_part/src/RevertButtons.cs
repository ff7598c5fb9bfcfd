/*
 * Sends a button press to DeathRevertSaveHandle: Load calls RevertSave and Continue calls
 * DontRevert.
 */
using UnityEngine;

[System.Serializable]
public class RevertButtons : BaseAction
{
    public DeathRevertSaveHandle RevertSaveScript;
    
    /// <summary>
    /// Defaults to Load, the enum's first member, until set in the inspector.
    /// </summary>
    public ButtonTypes ButtonType;
    
	public override void OnAction()
	{
	    if(ButtonType == ButtonTypes.Load)
	    {
	        RevertSaveScript.RevertSave();
	    }
        if(ButtonType == ButtonTypes.Continue)
	    {
	        RevertSaveScript.DontRevert();
	    }
	}

    [System.Serializable]
    public enum ButtonTypes
    {
        Load , Continue
    }
}
