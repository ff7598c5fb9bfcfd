/*
 * Scales a transform, by default this object's own, while the action is on. The new scale is
 * targetScale times the scale captured on enable, and turning the action off puts the captured
 * scale back.
 */
using UnityEngine;

[System.Serializable]
public class ScaleAction : BaseAction
{
    public Transform target;
	public Vector3 targetScale = new Vector3(1,1,1);
	/// <summary>
	/// Captured in OnEnable. The on branch multiplies this value, not the current scale, so
	/// repeated presses do not compound. With an original of (2,2,2) and a targetScale of
	/// (1.5,1,1), every press gives (3,2,2).
	/// </summary>
	Vector3 originalScale = new Vector3();
	
	public override void OnEnable()
	{
		// The target is resolved before the scale is captured, so an empty target records this
		// transform's own scale.
		GetThisTransform();
		GetOriginalScale();
	}
	
	public override void OnAction()
	{
		// Resolved again in case target was cleared after enable.
		GetThisTransform();
		
		if(currentlyOn)
    	{
        	if(target != null)
        	{
            	Vector3 scale = target.transform.localScale;
            	scale.x = originalScale.x * targetScale.x;
            	scale.y = originalScale.y * targetScale.y;
            	scale.z = originalScale.z * targetScale.z;
            	target.transform.localScale = scale;
        	}
    	}
    	else
    	{
	    	if(target != null)
	    	{
		    	target.transform.localScale = originalScale;
	    	}
    	}
	}
	
	void GetOriginalScale()
	{
        if(target!= null)
            originalScale = target.transform.localScale;
	}	
	
	void GetThisTransform()
	{
		if(target == null)
			target = transform;
	}
}
