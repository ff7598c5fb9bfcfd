/*
 * Runs DealWithText when enabled and on every Update, in edit mode as well as play mode because of
 * ExecuteInEditMode.
 */
using System;
using UnityEngine;

 [System.Serializable]
	[ExecuteInEditMode ]
public partial class GUITextExp : MonoBehaviour
{
	
	
	public string TextString =  "" ;
	
	
	
	public Font TextFont ;
	
	
	
	public Color TextColor ;
	
	
	public float TextSize =  1 ;
	
	
	public TextPosition state ;
	
	
	public bool TextWrap ;
	
	
	public int TextWrapSize ;
	
	
	public Vector2 TextOffset = new Vector2();
	
	
	public TextMesh TextObject ;
	
	 
 public virtual void OnEnable (){
		DealWithText() ;
	}
	
	 
 public virtual void Update  (){
		DealWithText() ;
	}
	
}
