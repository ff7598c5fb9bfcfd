/*
 * Destroys its GameObject at Start on every build device except PC.
 */
using System;
using UnityEngine;

 [System.Serializable]
public class HideOnMobile : MonoBehaviour
{
	 
 public virtual void Start (){
		if (GlobalVars.BuildDevice() != buildDevices.PC)
			Destroy(gameObject) ;
	}
	
	 
 public virtual void Update  (){
	
}
	
}
