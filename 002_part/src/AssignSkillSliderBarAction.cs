/*
 * Converts a slider's 0-to-1 value into a whole number of skill points and back. On each slider
 * action it first recomputes the points, then tells whichever menus are set which slider index
 * moved.
 */
using System;
using UnityEngine;

 [System.Serializable]
public class AssignSkillSliderBarAction : BaseAction
{
	
	
	
	public SliderActionCaller slider ;
	
	
	public MainMenuparent mainMenu ;
	
	
	public AddPilotHandle mobileMainMenu ;
	
	
	public int sliderIndex ; 
	
	
	
	public double maxNumberOfPoints =  10 ;
	
	
	public int currentNumberOfPoints ;
	
	private int pointLimit ;
	
	 
 public override void OnAction ( ){
		if (slider == null)
		    return ;
			
		CalculatePoints() ;
			
		if (mainMenu != null )
			mainMenu.SkillBarMoved( sliderIndex )  ;
					
		if (mobileMainMenu != null )
			mobileMainMenu.SkillBarMoved( sliderIndex )  ;
	}
	
	 
 public virtual void SetCurrentPoints ( int pts  ){
		if ( pts > maxNumberOfPoints )
   			pts = (int)maxNumberOfPoints ;

		// Points become a fraction of the maximum. With maxNumberOfPoints 10, pts 4 gives 0.4; pts
		// 12 is first clamped to 10 and gives 1.
		var sliderValue = (float) ( ( 1f / maxNumberOfPoints ) * pts ) ;
		slider.SetSliderValue( sliderValue ) ;
		CalculatePoints() ;
	}
	
	 
 public virtual void CalculatePoints (){
		if (slider == null)
		    return ;
			
		currentNumberOfPoints = Mathf.RoundToInt((float) (maxNumberOfPoints *slider.GetSliderValue() ))  ;
	}

	 
 public virtual void SetPointLimit (int limit){
		pointLimit = limit ;
	}
	
}
