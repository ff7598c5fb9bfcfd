/*
 * Button action for the flight school menu. Each button has its state set in the inspector. A
 * click plays the menu sound and calls the MainMenu method matching that state. The sound plays
 * even without a menu reference; only the call is skipped, so a button with no menu assigned still
 * clicks audibly.
 */
using UnityEngine;
using System;

[System.Serializable]
public class FlightSchoolMenu : BaseAction
{
	public MainMenu menu ;
	public MenuChoice state;
	
	public FlightSchoolMenu() : base()
	{
	}
	
	/// <summary>
	/// Each Yes/No pair shares one MainMenu method, passing true for Yes and false for No, so each
	/// confirm dialog needs only one handler.
	/// </summary>
	public enum MenuChoice
	{
		Add,
		Delete,
		View,
		Training,
		JoinSquad,
		Quit,
		Cancel,
		BackFromView,
		DeleteYes,
		DeleteNo,
		QuitYes,
		QuitNo,
		Options,
	}
	
	override public void OnAction()		
	{
		SFXSpawn.PlaySound(transform.position, new string[1]{"Button Click Menu"}, 10, 1);
		
		if(this.menu != null)
		{
			switch (this.state)
			{
				case FlightSchoolMenu.MenuChoice.Add:
					menu.AddPilotButtonFunc();
					break;
				case FlightSchoolMenu.MenuChoice.Delete:
					menu.DeletePilotButtonFunc();
					break;
				case FlightSchoolMenu.MenuChoice.View:
					menu.ViewPilotButtonFunc();
					break;
				case FlightSchoolMenu.MenuChoice.Training:
					menu.TrainingButtonFunk();
					break;
				case FlightSchoolMenu.MenuChoice.JoinSquad:
					menu.JoinSquadButtonFunk();
					break;
				case FlightSchoolMenu.MenuChoice.Quit:
					menu.QuitButtonFunk();
					break;
				case FlightSchoolMenu.MenuChoice.Cancel:
					menu.CancelButtonFunk();
					break;
				case FlightSchoolMenu.MenuChoice.BackFromView:
					menu.BackfromView();
					break;
				case FlightSchoolMenu.MenuChoice.DeleteYes:
					menu.AreYouSureDelete(true);
					break;
				case FlightSchoolMenu.MenuChoice.DeleteNo:
					menu.AreYouSureDelete(false);
					break;
				case FlightSchoolMenu.MenuChoice.QuitYes:
					menu.QuitorBack(true);
					break;
				case FlightSchoolMenu.MenuChoice.QuitNo:
					menu.QuitorBack(false);
					break;
				case FlightSchoolMenu.MenuChoice.Options:
					menu.OptionsHit();
					break;
			}
		}
	}
	
}
