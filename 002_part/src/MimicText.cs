/*
 * Copies TextMimic's text into TextObject every frame and blanks TextObject when disabled.
 */
using System;
using UnityEngine;

 [System.Serializable]
public class MimicText : MonoBehaviour
{
	
	
	
	public TextMesh TextMimic ;
	
	
	public TextMesh TextObject ;
	 
 public virtual void Start (){
		
	}
	 
 public virtual void OnDisable (){
		TextObject.text = "" ;
	}
	
	 
 public virtual void Update  (){
		TextObject.text = TextMimic.text ;
	}
	
}
