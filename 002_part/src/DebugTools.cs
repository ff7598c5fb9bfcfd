/*
 * A debug overlay that exists only in debug mode and lets a MissionUpto value be typed in and
 * applied to the current save. The minus key shows or hides it, and outside PC builds a blank
 * corner button reopens it.
 */
using System;
using UnityEngine;

 [System.Serializable]
public class DebugTools : MonoBehaviour
{
	
	
	public bool DebugOn =  true ;
	
	
	
	
	public string stringToEdit =  "0" ;
	
	 
 public virtual void Start (){
		if ( ! GlobalVars.DebugMode )
			 Destroy(this)  ;
	}
	
	
	 
 public virtual void Update  (){
		if( Input.GetKeyDown(KeyCode.Minus) )
			DebugOn = ! DebugOn ;
	}
	
	 
 public virtual void OnGUI (){
		if ( DebugOn )
		{
			GUI.Box(new Rect(Screen.width * 0 , Screen.height * 0.8f ,  Screen.width * 0.4f , Screen.height * 0.2f ),"DEBUG SWITCH LVL") ;
			if ( GUI.Button(new Rect(  Screen.width * 0.15f , Screen.height * 0.85f , Screen.width * 0.1f , Screen.height * 0.1f ) ,"SW") )
			{
				// Text that int.Parse rejects is swallowed, so MissionUpto becomes 0 instead of
				// keeping its old value.
				var CurLvlSet = 0 ; 
				try 
				{
					CurLvlSet = int.Parse(stringToEdit) ;
				}
				catch ( Exception ) 
				{
				}
				
				SaveLoadData.currentSaveData.MissionUpto = CurLvlSet ;
			}

			GUI.Box(new Rect( Screen.width * 0.25f , Screen.height * 0.85f , Screen.width * 0.1f , Screen.height * 0.1f ),  "Cur-" + SaveLoadData.currentSaveData.MissionUpto ) ;
			
			// The typed text stays in stringToEdit between frames, and the field caps it at 25
			// characters.
			stringToEdit =GUI.TextField(new Rect(   Screen.width * 0.05f , Screen.height * 0.85f , Screen.width * 0.1f , Screen.height * 0.1f ) ,stringToEdit , 25) ;
		}
		else 
			if ( GlobalVars.BuildDevice() != buildDevices.PC && 
		    GUI.Button(new Rect(Screen.width * 0 , Screen.height * 0.9f ,  Screen.width * 0.1f , Screen.height * 0.1f ),"" ) )
			DebugOn = true ;
		
		
	}
	
}
