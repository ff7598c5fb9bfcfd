/*
 * Button action that swaps the texture of a GUIScale, by default the one on the same object,
 * unless disabled is set.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GUIScaleSwitchTextureAction : BaseAction
{
	public GUIScale target;
	public Texture2D newTexture;

    public bool disabled = false;
	
	public GUIScaleSwitchTextureAction() : base()
	{	
	}
	
	override public void Start()
	{
		if(target == null)
			target = (GUIScale)gameObject.GetComponent(typeof(GUIScale));
	}
	
	override public void OnAction()		
	{
        if (disabled)
            return;

		// Looked up again here in case OnAction runs before Start has filled target.
		if(target == null)
			target = (GUIScale)gameObject.GetComponent(typeof(GUIScale));
		
		if(target != null && newTexture != null)
			target.ApplyNewTexture(newTexture);
	}
}
