/*
 * Copies this action's currentlyOn state into ButtonCont.ButtonDownIfAble whenever it fires and a
 * GUIScale is assigned.
 */
using UnityEngine;

[System.Serializable]
public class PicAction : BaseAction
{
    bool pressed;
    public GUIScale ButtonCont;
    
	public override void OnAction()
	{
	    if(ButtonCont != null)
	    {
	        ButtonCont.ButtonDownIfAble = currentlyOn; 
	    }
	    
	}
}
