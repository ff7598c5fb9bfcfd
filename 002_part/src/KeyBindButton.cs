using UnityEngine;
using System;

[System.Serializable]
public class KeyBindButton : BaseAction
{
	//normal texture this changes to
	public Texture2D NormalTexture;
	
	//pressed texture it changes to
	public Texture2D DownTexture;
	
	//options, used to set proper texture on enable.
	public Options menu;
	
	//binding ID (contained in scipt BindingTest.cs KeyToBind)
	public Vector2 ButtonID;
	
	//text that is attached and changes to the bind..
	public GUITextExp TextAttached;
	
	public KeyBindButton() : base()
	{	
	}
	
	override public void OnEnable()
	{
		SetTexture();
	}
	
	/// <summary>
	/// ButtonID marks this as the key being bound, and every button then redraws so only it shows
	/// DownTexture.
	/// </summary>
	override public void OnAction()	
	{
		//starts the changing the binding on mouse up.. 
		BindingTest.settingnewKey = true;
		BindingTest.SetKeyChanging(ButtonID);
		
		//updates all buttons.
		SetAllTextures();
	}
	
	//calls this function to keep key names ect. persistant
	virtual public void OnGUI()
	{
		// Runs on every GUI pass, so the label picks up a new binding at once.
		TextAttached.TextString = BindingTest.GetText(ButtonID);	
	}
	
	private void SetAllTextures()
	{
		KeyBindButton[] keys = FindObjectsOfType<KeyBindButton>();
		for(int i = 0; i < keys.Length; i++)
			if(keys[i] != null)
				keys[i].SetTexture();
	}
	
	//sets the texture depending on if in set binding mode
	virtual public void SetTexture()
	{
		// Exact Vector2 equality decides which button shows as pressed.
		if(BindingTest.SettingKey == ButtonID)
			gameObject.renderer.material.mainTexture = DownTexture;
		else
			gameObject.renderer.material.mainTexture = NormalTexture;
	}
}
