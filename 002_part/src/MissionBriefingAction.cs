/*
 * Mission briefing button: plays the menu click sound, then calls ContinueButton or BackButton on
 * the assigned MissionBriefing according to state; with no briefing assigned, only the sound
 * plays.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MissionBriefingAction : BaseAction
{
	public MissionBriefing menu;
	public MenuChoice state;
	
	public MissionBriefingAction() : base()
	{
	}
	
	public enum MenuChoice
	{
		Continue,
		Back,
	}
	
	override public void OnAction()		
	{
		SFXSpawn.PlaySound(transform.position, new string[1]{"Button Click Menu"}, 10, 1);
		
		if(this.menu != null)
		{
			switch (this.state)
			{
				case MissionBriefingAction.MenuChoice.Continue:
					menu.ContinueButton();
					break;
				case MissionBriefingAction.MenuChoice.Back:
					menu.BackButton();
					break;
			}
		}
	}
}
