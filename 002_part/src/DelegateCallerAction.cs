/*
 * Button action that invokes a stored callable with no arguments and does nothing when none is
 * set.
 */
using UnityEngine;
using System;

[System.Serializable]
public class DelegateCallerAction : BaseAction
{
	//DELEGATE
	public Boo.Lang.ICallable functionToCall;
	
	public DelegateCallerAction() : base()
	{
	}
	
	override public void OnAction()		
	{
		if(functionToCall != null)
			functionToCall.Call(new object[0]);
	}
}
