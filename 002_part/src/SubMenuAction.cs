/*
 * Sends a sub menu button to the matching SubMenu method. Credits loads the Credits scene
 * directly, so it is the one choice that works with no menu assigned.
 */
using UnityEngine;

[System.Serializable]
public class SubMenuAction : BaseAction
{

    public SubMenu menu;
    public MenuChoice state;
	
	public override void OnAction()
	{
	    // With menu null this check passes only for Credits, and the Credits case never touches
	    // menu.
	    if(menu != null || state == MenuChoice.Credits)
	    {
    	    switch(state)
    	    {
    	        case MenuChoice.Continue:
    	            menu.ContinueButton();
    	            break;
    	        case MenuChoice.Memorial:
    	            menu.Memorial();
    	            break;
    	        case MenuChoice.FlightSchool:
    	            menu.FlightSchool();
    	            break;
    	        case MenuChoice.Options:
    	            menu.Options();
    	            break;
    	        case MenuChoice.Quit:
    	            menu.Quit();
    	            break;
    	        case MenuChoice.Credits:
    	            Application.LoadLevel("Credits");
    	            break;
            }
	    
	    }
	}

    /// <summary>
    /// Stored by integer value, so new members go at the end.
    /// </summary>
    [System.Serializable]
    public enum MenuChoice
    {
        Continue, Memorial , Quit, Options, FlightSchool, Credits
    }
}
