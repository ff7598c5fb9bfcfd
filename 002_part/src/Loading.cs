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
 /// Starts the async load of LoadingTarget once, on the first frame.
 /// </summary>
 public virtual void Update  (){
		
		if (async != null) return;
		async = Application.LoadLevelAsync(LoadingTarget);
  		async.allowSceneActivation = true;
	}
	
	/// <summary>
	/// Loads the loading scene ("Loading"), which then loads the target level.
	/// </summary>
	public static void LoadLevel (string target){
		LoadingTarget = target;
		Application.LoadLevel("Loading");
	}
	
}
