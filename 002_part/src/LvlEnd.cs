/*
 * Results screen: Start switches input to the menu mapping, logs the pilot's reprimands, records
 * the mission's score and saves the character data once when the scene opens, and Update refreshes
 * the input bits every frame; the TextMesh and Transform fields are display slots set in the
 * inspector.
 */
using System;
using UnityEngine;

 [System.Serializable]
public class LvlEnd : MonoBehaviour
{
	
	
	public GUISkin newSkin ;
	
	
	
	public TextMesh DateText ;
	
	
	public Transform DogfightingStuff ;
	
	
	public Transform StrafingStuff ;
	
	
	public TextMesh MissionText ;
	
	
	
	public TextMesh BaseText ;
	
	
	
	public TextMesh TypeText ;
	
	
	
	public TextMesh COText ;
	
	
	
	public  TextMesh[] PilotsText ;
	
	
	public TextMesh[] PilotKills ;
	
	
	public  TextMesh[] StatusText ;
	
	
	public TextMesh StrafingPrimaryName;
	
	
    public TextMesh StrafingPrimaryHits;
	
	
    public TextMesh StrafingPrimaryPercent;
	
	
    public TextMesh StrafingName;
	
	
    public TextMesh StrafingHitRate;
	
	
    public TextMesh StrafingStatus ;
	
	
    public TextMesh StrafingSubName ;
	
	
    public TextMesh StrafingSubHits ;
	
	
    public TextMesh StrafingSubPercent ;
	
	
	public Transform HideSecObj ;
	/// <summary>
	/// Static, so a value set before this scene loads is still there when it opens.
	/// </summary>
	[System.NonSerialized]
	public static bool DogfightWon =  false ;
	[System.NonSerialized]
	public static bool Repromanded =  false ;
	
	
	public bool EndedApplying ;
	
	
	
	public  bool Over ;
	 
 public virtual void Update  (){
		// Refreshed every frame, as the other menu scripts do before reading ButtonDownGet.
		BindingTest.UpdateButtonBits() ;
	}
	
	 
 /// <summary>
 /// Sets the level type for input mapping before refreshing the button bits.
 /// </summary>
 public virtual void Start (){
		BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing ;
		
		MonoBehaviour.print("CharacterCurrentRepp-   " + CharRec.GetRepromandsFormated(GlobalVars.PlayerSellected)) ;
		BindingTest.UpdateButtonBits() ;
		// Records the mission's kills and losses and saves character data as soon as the results
		// screen opens.
		ScoreCalc.SaveandReset() ;
		CharRec.PlayerSaveData() ;
		EndedApplying = false ;
	}
	
}
