/*
 * Puts each pair's texture on its renderer's material. Pairs with a missing renderer, texture or
 * material are skipped, and the rest still apply.
 */
using UnityEngine;




[System.Serializable]
public class SwitchGroupTexureAction : BaseAction
{
    [System.Serializable]
    public class TargetPair
    {
    	public Renderer target;
    	public Texture2D newTexture;
    }

	public TargetPair[] targets;
	
	/// <summary>
	/// Starts empty, so OnAction's loop runs zero times until pairs are assigned.
	/// </summary>
	public SwitchGroupTexureAction()
    {
		targets = new TargetPair[0];
    }
	
	public override void OnAction()
	{
		for(int i = 0; i < targets.Length; i++)
		{
			if( targets[i].target!= null && targets[i].newTexture != null && targets[i].target.material != null )
			{
	           targets[i].target.material.mainTexture = targets[i].newTexture;
			}
		}
	}
}
