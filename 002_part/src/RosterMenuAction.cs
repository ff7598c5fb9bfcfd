/*
 * Sends a roster button to RosterMenu: Continue calls ContinueButton and Back calls BackButton.
 * Nothing happens while menu is unassigned.
 */
using UnityEngine;

[System.Serializable]
public class RosterMenuAction : BaseAction
{

    public RosterMenu menu;
    public MenuChoice state;
	
	public override void OnAction()
	{
	    if(menu != null)
	    {
    	    switch(state)
    	    {
    	        case MenuChoice.Continue:
    	            menu.ContinueButton();
    	            break;
    	            
    	        case MenuChoice.Back:
    	            menu.BackButton();
    	            break;
    	           
            }
	    
	    }
	}

    /// <summary>
    /// Stored by integer value, so reordering these members would swap the role of existing
    /// buttons.
    /// </summary>
    [System.Serializable]
    public enum MenuChoice
    {
        Continue , Back
    }
}
