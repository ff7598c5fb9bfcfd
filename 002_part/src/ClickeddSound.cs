/*
 * Button action that only plays the menu click sound at its own position.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ClickeddSound : BaseAction
{
	public ClickeddSound() : base()
	{
	}
	
	override public void OnAction()		
	{
		SFXSpawn.PlaySound(transform.position, new string[1]{"Button Click Menu"}, 10, 1);
	}
}
