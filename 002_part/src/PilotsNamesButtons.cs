/*
 * Plays the menu click sound, then sends ButtonPlayerID to the MainMenu's PilotButtonDown. The
 * sound plays even when no menu is set.
 */
using UnityEngine;


[System.Serializable]
public class PilotsNamesButtons : BaseAction
{
    public MainMenu menu;
    public int ButtonPlayerID;
 
	public override void OnAction()
	{
        SFXSpawn.PlaySound(transform.position, new string[]{"Button Click Menu"}, tier.Tier3, 1);
	    if(menu != null)
	    menu.PilotButtonDown(ButtonPlayerID);
	}

}
