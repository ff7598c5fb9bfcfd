/*
 * A component whose Start and Update do nothing at runtime.
 */
using System;
using UnityEngine;

 [System.Serializable]
public class CutscenePreview : MonoBehaviour
{
	 
 public virtual void Start (){
	}
	
	 
 public virtual void Update  (){
	}
	
}
