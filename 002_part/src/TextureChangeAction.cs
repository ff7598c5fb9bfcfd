/*
 * On enable, records the target's local scale into originalScale. OnAction only checks currentlyOn
 * and target and changes nothing.
 */
using UnityEngine;

[System.Serializable]
public class TextureChangeAction : BaseAction
{
    public Transform target;
	public Vector3 targetScale = new Vector3(1,1,1);
	Vector3 originalScale = new Vector3();
	
	public override void OnEnable()
	{
		GetOriginalScale();
	}
	
	public override void OnAction()
	{

		if(currentlyOn)
	    {
	        if(target != null)
	        {
	            
	        }
   	    }
	}
	
	void GetOriginalScale()
	{
        if(target!= null)
            originalScale = target.transform.localScale;
	}	
	
	
}
