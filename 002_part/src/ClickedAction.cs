using UnityEngine;
using System;

[System.Serializable]
public class ClickedAction : BaseAction
{
	//same as clicked sound but has a wrapper for when the mouse is changed to click or touch

	public ClickedAction() : base()
	{
	}
	private bool pressed = false;
	public GUIScale ButtonCont;
	
	override public void OnAction()		
	{
		SFXSpawn.PlaySound(transform.position, new string[1]{"Button Click Menu"}, 10, 1);
		// Only raises the flag; Reset must lower it again, and both need ButtonCont assigned.
		ButtonCont.ButtonClickedIfAble = true;
	}
	
	virtual public void Reset()
	{
		ButtonCont.ButtonClickedIfAble = false;	
	}
}
