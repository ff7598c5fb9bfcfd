/*
 * Loads Level when the full-screen button is clicked, or when OK, shoot or cancel is pressed in
 * OnGUI. Update also loads on OK or shoot, calling BindingTest.UpdateButtonBits before those
 * checks.
 */
using System;
using UnityEngine;

 [System.Serializable]
public class LoadThisLevelOnClick : MonoBehaviour
{
	
	
	public string Level = "" ;
	
	
	public GUISkin newSkin ;
	
	 
 public virtual void OnGUI (){
		
		// newSkin is set before the button is drawn, so its style governs the empty-labelled
		// full-screen button.
		GUI.skin = newSkin  ;
		
		if (GUI.Button(new Rect(Screen.width * 0 , Screen.height * 0 ,  Screen.width * 1 , Screen.height * 1  ) ,"" ) ||
		BindingTest.ButtonDownGet( InputRequest.MenuNavOk ) ||
		BindingTest.ButtonDownGet( InputRequest.SHOOT ) ||
		BindingTest.ButtonDownGet( InputRequest.MenuNavCancel ) )
		{
			Application.LoadLevel(Level) ;
		}
		
		
	}
	 
 public virtual void Update  (){
		// For CutScenes and Movies :: press space or click anywhere to get To the next level 
		BindingTest.UpdateButtonBits() ;
		
		if (BindingTest.ButtonDownGet( InputRequest.MenuNavOk ) || 
		   BindingTest.ButtonDownGet( InputRequest.SHOOT )  )
		{
			Application.LoadLevel(Level) ;
		}
		
	}
	
}
