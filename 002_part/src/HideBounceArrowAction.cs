/*
 * Hides a MobileArrowBounce when triggered, looking one up in the scene if none is assigned.
 */
using UnityEngine;

[System.Serializable]
// This action hides the tutorial arrow:
public class HideBounceArrowAction : BaseAction{
	
	public MobileArrowBounce arrow = null;
	
	public HideBounceArrowAction(){
	}
	
	
	public override void Start (){
		if(arrow == null){  
			arrow = FindObjectOfType(typeof(MobileArrowBounce)) as MobileArrowBounce;
		}
	}

	public override void OnAction (){
		// Searches again in case no arrow existed when Start ran.
		if(arrow == null){
			arrow = FindObjectOfType(typeof(MobileArrowBounce)) as MobileArrowBounce;
		}
		
		if(arrow != null){
			arrow.HideArrow();
		}
	}
}
