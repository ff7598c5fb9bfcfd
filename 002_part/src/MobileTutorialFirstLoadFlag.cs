using UnityEngine;

[System.Serializable]
// This singelton class stores a single PlayerPref that lets the tutorial manager get information about
// the first load:
public class MobileTutorialFirstLoadFlag : MonoBehaviour {
	// The pref string:
	[System.NonSerialized]
	public static string playerPrefString = "Mobile Tutorial Game Just Loaded Flag";
	
	// Use this for initialization
	public virtual void Start (){
		// Set the pref to 1:
		PlayerPrefs.SetInt(playerPrefString, 1);
	}
}
