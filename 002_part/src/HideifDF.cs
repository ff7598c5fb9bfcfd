/*
 * Destroys its GameObject at Start when the loaded scene is named DogfightPrefabTest.
 */
using System;
using UnityEngine;

 [System.Serializable]
public class HideifDF : MonoBehaviour
{
	 
 public virtual void Start (){
		if (Application.loadedLevelName == "DogfightPrefabTest")
			 Destroy(gameObject)  ;
	}
	
	 
 public virtual void Update  (){
	
}
	
}
