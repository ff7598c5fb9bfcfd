/*
 * Shows chinaButton only when GlobalVars.isAndroidConsole is set, then spaces the active buttons
 * evenly along a straight line. Because of ExecuteInEditMode, this also runs whenever the
 * component is enabled in the editor.
 */
using System;
using UnityEngine;

 [System.Serializable]
	[ExecuteInEditMode ]
public class LanguageButtonSpacing : MonoBehaviour
{

	 
     public GameObject chinaButton ;
     public Transform[] buttons ; 
     public bool boolUpdateInEditor ;
	         
 public virtual void OnEnable (){
	
		if (chinaButton != null )
			chinaButton.SetActive( GlobalVars.isAndroidConsole ) ;
		
		 UpdateButtonPositions() ;
	}
	
	 
 public virtual void Update  (){
			
	}
	
	 
 		 private void UpdateButtonPositions (){
		var first = new Vector3()	 ;
			var el1Exists = false ;
		var last = new Vector3()	 ;
		var activeCount = 0 ;
		 var actButtons = new System.Collections.Generic.List<Transform>() ;
		for(var i = 0; i < buttons.Length; i++){
			if (buttons[i] != null ){
					if (! el1Exists){
						first = buttons[i].position ;
						el1Exists = true ;	
					}
					// No point in adding in the space between invisible buttons 
					if (buttons[i].active) {
						last = buttons[i].position ;
						actButtons.Add(buttons[i]) ;
						activeCount ++ ; 
					}
			}
		}
		// Active buttons are placed at equal steps from the first non-null button's position,
		// active or not, to the last active button's position. Four active buttons land at t = 0,
		// 1/3, 2/3 and 1.
		var step = 1f / (activeCount-1) ;
		var t = 0f ;
		for(var i = 0; i < actButtons.Count; i++){
			actButtons[i].position = ( Vector3.Lerp( first , last , t ) ) ;
			t += step ;
		}
		
	}
}
