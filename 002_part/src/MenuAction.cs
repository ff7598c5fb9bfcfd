/*
 * Button action that sets the assigned MainMenu's MenuState to 1.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MenuAction : BaseAction
{
	public MainMenu menu ;
	
	public MenuAction() : base()
	{
	}
	
	override public void OnAction()		
	{
		if(menu != null)
			menu.MenuState = 1;
	}
}
