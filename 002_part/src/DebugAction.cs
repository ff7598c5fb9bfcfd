using UnityEngine;
using System;

[System.Serializable]
public class DebugAction : BaseAction
{
	//calls a debug.log with this action and sets the text of a text mesh attached to the system. 
	public string debugText;
	public TextMesh textMesh;
	
	public DebugAction() : base()
	{
		debugText = "Text";
	}
	
	/// <summary>
	/// Logs every time; the text mesh is optional.
	/// </summary>
	override public void OnAction()		
	{
		Debug.Log(debugText);
		
		if(textMesh != null)
			textMesh.text = debugText;
	}
}
