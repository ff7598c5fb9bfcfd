/*
 * Button action for the add-pilot screen: plays the menu click sound, then forwards the state
 * chosen in the inspector to the matching MainMenu method.
 */
using UnityEngine;
using System;

[System.Serializable]
public class AddNewPilotMenu : BaseAction
{
	public MainMenu menu ;
	public MenuChoice state;
	
	public AddNewPilotMenu() : base()
	{
	}
	
	public enum MenuChoice
	{
		Cancel,
		Continue,
		Done,
	}
	
	override public void OnAction()		
	{
		SFXSpawn.PlaySound(transform.position, new string[1]{"Button Click Menu"}, 10, 1);
		
		// The click sound plays even when no menu is assigned; only the forwarding is skipped.
		if(this.menu != null)
		{
			switch (this.state)
			{
				case AddNewPilotMenu.MenuChoice.Cancel:
					menu.CancelPilotNewbuttion();
					break;
				case AddNewPilotMenu.MenuChoice.Continue:
					menu.AcceptNameButtion();
					break;
				case AddNewPilotMenu.MenuChoice.Done:
					menu.DoneAddPilotButtion();
					break;
			}
		}
	}
}
