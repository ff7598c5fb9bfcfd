/*
 * Puts newTexture on a renderer's material. When no target is assigned, it uses the Renderer on
 * this GameObject.
 */
using UnityEngine;

[System.Serializable]
public class SwitchTexureAction : BaseAction
{

	public string thisSwitchName = string.Empty;
	public Renderer target;
	public Texture2D newTexture;

	//BaseAction
	
    public override void Start()
	{
		GetTarget();
	}
	
	//BaseAction
	public override void OnAction()
	{
		// Resolved again in case OnAction is called, for example by ToggleButtonAction, before
		// this object's Start has run.
		GetTarget();
		
	    if(target != null && newTexture != null && target.material != null)
	    {
	        target.material.mainTexture = newTexture;
	    }
	}
	
	public virtual void GetTarget()
	{
		if(target == null)
			target = gameObject.GetComponent(typeof(Renderer)) as Renderer;
		
	}
}
