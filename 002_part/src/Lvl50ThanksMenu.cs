/*
 * After a half-second countdown, a click anywhere resets MissionUpto to 0, clears the current save
 * slot and loads SaveMenu.
 */
using System;
using UnityEngine;

 [System.Serializable]
public class Lvl50ThanksMenu : MonoBehaviour
{
	
	
	public bool Completed ;
		
	public GUISkin newSkin ;
	
	
	public float CountDown =  0.5f ;
	
	 
 public virtual void Start (){
		
	}
	
	 
 public virtual void Update  (){
		CountDown -= Time.deltaTime ;
	}
	
	
	 
 public virtual void OnGUI (){
		// Completed stops all GUI drawing after the first accepted click, so the reset runs only
		// once.
		if (Completed) return ;
		GUI.skin = newSkin ;
		
		
		if (CountDown <= 0 &&
		    GUI.Button(new Rect(Screen.width * 0 ,  Screen.height * 0 ,  Screen.width * 1 , Screen.height * 1  ) ,"" ) )
		{
			Completed = true ;
				
				SaveLoadData.currentSaveData.MissionUpto = 0 ;
				
				SaveLoadData.ClearSaveSlot(SaveLoadData.currentSaveSlot) ;
				  
				Application.LoadLevel("SaveMenu") ;
			
		}
		
	}
	
}
