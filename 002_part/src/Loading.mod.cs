using System;
using UnityEngine;

 [System.Serializable]
public class Loading : MonoBehaviour
{

	[System.NonSerialized]
	public static string LoadingTarget =  "" ;
	
	
	 
 public virtual void Start (){
	}
	
	public AsyncOperation async ;
	
 /// <summary>
 /// A new async load of LoadingTarget is started every frame this runs.
 /// </summary>
 public virtual void Update  (){
		
		var async = Application.LoadLevelAsync(LoadingTarget);
  		async.allowSceneActivation = true;
	}
	
}
