/*
 * Destroys its GameObject at Start unless GlobalVars.DebugMode is true.
 */
using System;
using UnityEngine;

 [System.Serializable]
public class HideifNotDebug : MonoBehaviour
{
	 
 public virtual void Start (){
		if (!GlobalVars.DebugMode)
			 Destroy(gameObject)  ;
	}
	
	 
 public virtual void Update  (){
	
}
	
}
