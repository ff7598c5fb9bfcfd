/*
 * Shows a translated newspaper page chosen by the static NewsPaperState. A click anywhere or menu
 * OK then moves to the diary scene through the Loading scene, or loads End directly when the
 * static LastMission is set.
 */
using System;
using UnityEngine;

 [System.Serializable]
public class NewsPaperScript : MonoBehaviour
{
	
	
	
	public TextMesh TextObject ;
	
	
	[System.NonSerialized]
	public static int NewsPaperState =  0 ;
	
	
	
	public GUISkin newSkin ;
	[System.NonSerialized]
	public static bool LastMission =  false ;
	 
 public virtual void Start (){
		BindingTest.UpdateButtonBits() ;
			
		var newsText = "" ;
		// States 0 to 6 map to keys #News01 to #News07; any other value leaves the text empty.
		if ( NewsPaperState == 0)
			newsText = (Translator.GetText("#News01") ) ;
		if ( NewsPaperState == 1)
			newsText = ( Translator.GetText("#News02") ) ;
		if ( NewsPaperState == 2)
			newsText = ( Translator.GetText("#News03") ) ;
		if ( NewsPaperState == 3)
			newsText = ( Translator.GetText("#News04") ) ;
		if ( NewsPaperState == 4)
			newsText = ( Translator.GetText("#News05") ) ;
		if ( NewsPaperState == 5 )
			newsText = ( Translator.GetText("#News06") ) ;
		if ( NewsPaperState == 6 )
			newsText = ( Translator.GetText("#News07") ) ;
		
		// Asterisks in the translated text become line breaks.
		TextObject.text =	newsText.Replace("*","\n") ;
	}
	
	
 public virtual void Update  (){
		
		BindingTest.UpdateButtonBits() ;
		
	}
	
	 
 public virtual void OnGUI (){
		GUI.skin = newSkin ;
		if (GUI.Button(new Rect(Screen.width * 0 ,  Screen.height * 0 ,  Screen.width * 1 , Screen.height * 1  ) ,"" ) ||
			BindingTest.ButtonDownGet( InputRequest.MenuNavOk )) 
		{
			if(!LastMission) {	 		
				// PC builds go to DiaryNew and all other builds to DiaryNewiPad.
				if ( GlobalVars.BuildDevice() == buildDevices.PC ) 
					Loading.LoadLevel("DiaryNew") ;
				else 							
				Loading.LoadLevel("DiaryNewiPad") ;   
			} else {
				Application.LoadLevel("End");
			}
		}
	}
}
