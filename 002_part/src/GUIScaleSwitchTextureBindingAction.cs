/*
 * Like the plain texture switch, but it does nothing while BindingTest.SettingKey has a non-zero
 * y, and it finds its GUIScale on first use.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GUIScaleSwitchTextureBindingAction : BaseAction
{
	public GUIScale target;
	public Texture2D newTexture;
	
	public GUIScaleSwitchTextureBindingAction() : base()
	{	
	}
	
	override public void OnAction()		
	{
		if(BindingTest.SettingKey.y != 0)
			return;
		
		if(target == null)
			target = (GUIScale)gameObject.GetComponent(typeof(GUIScale));
		
		if(target != null && newTexture != null)
			target.ApplyNewTexture(newTexture);
	}
}
