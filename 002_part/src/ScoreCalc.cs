/*
 * Keeps a mission's score in static fields. These hold the player's kills per plane type,
 * reprimands and outcome flags. Three per-ally strings hold kills, balloon kills and states, each
 * with one "|"-separated slot per wingman in Diary.PilotsInMission order. SetupMatch resets
 * everything and must run after the Diary team is set, so the slot counts match. During play, kill
 * and loss calls map a roster index to its slot; SaveandReset later writes the results into the
 * pilot records.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class PrimeTargets
{
	public BombingEnemyName Name ;
	public bool State ;
	
}

[System.Serializable]
public class SecTargets
{
	public BombingEnemyTypes Name;
	public int Total;
	public int Killed;
}

[System.Serializable]
public partial class ScoreCalc : MonoBehaviour
{

	[System.NonSerialized]

	public static int PlayerKills01 = 0;

	[System.NonSerialized]

	public static int PlayerKills02 = 0;

	[System.NonSerialized]

	public static int PlayerKills03 = 0;

	[System.NonSerialized]

	public static int PlayerKills04 = 0;

	[System.NonSerialized]

	public static int Playerrepromands = 0;

	[System.NonSerialized]

	public static bool levelWon = true;

	/// <summary>
	/// Is 0 at start and 1 once the player is killed; GetPlayerState may turn it into 2 or 11.
	/// </summary>
	[System.NonSerialized]

	public static int PlayerState = 0;
	
    [System.NonSerialized]

	public static string AllyKills = string.Empty;

	[System.NonSerialized]

	public static string BalloonKills = string.Empty;

	[System.NonSerialized]

	public static string LevelConclusionText;

	/// <summary>
	/// Each slot reads "0" for alive and "KIA" once shot down.
	/// </summary>
	[System.NonSerialized]

	public static string AllyStates = string.Empty;

	[System.NonSerialized]

	public static bool Ditched;

	[System.NonSerialized]

	public static bool ShotDown;
 
	public static void SetupMatch (int MatchType)
	{
		LvlEnd.Repromanded = false;
		ScoreCalc.PlayerKills01 = 0;
		ScoreCalc.PlayerKills02 = 0;
		ScoreCalc.PlayerKills03 = 0;
		ScoreCalc.PlayerKills04 = 0;
		ScoreCalc.Playerrepromands = 0;
		ScoreCalc.PlayerState = 0;
		
		AllyKills = string.Empty;
		AllyStates = string.Empty;
		BalloonKills = string.Empty;
		// Three wingmen give "0|0|0" in each string; with none, the strings stay empty.
		for (int i = 0; i<Diary.HowManyAllyPilots(); i++) {
			AllyKills = AllyKills + "0";
			AllyStates = AllyStates + "0";
			BalloonKills = BalloonKills + "0";
			if (i<Diary.HowManyAllyPilots()-1) {
				AllyKills = AllyKills + "|";
				AllyStates = AllyStates + "|";
				BalloonKills = BalloonKills + "|";
			} 
		}
		
		CalculateConclusionText();
		
	}

	public static void KilledEnemy (int AllyEffected)
	{
		
		// AllyEffected is a roster index and is turned into its slot. That slot's count is parsed,
		// raised by one and the string rejoined.
		var placeinstring = Diary.AllyPilotPlaceFromID(AllyEffected);
		string[] AllyKillsArray = AllyKills.Split("|"[0]);
		int NewKillCount = int.Parse(AllyKillsArray[placeinstring]);
		NewKillCount += 1;
		AllyKillsArray[placeinstring] = NewKillCount.ToString();
		var finalString = string.Empty;
		for (var i = 0; i < AllyKillsArray.Length; i++) {
			finalString = finalString + AllyKillsArray[i].ToString();
			if (i < AllyKillsArray.Length - 1)
                finalString = finalString + "|";
		}
		
		ScoreCalc.AllyKills = finalString;
		
	}
	
	public static void BalloonKilled  (int AllyEffected)
	{
		var placeinstring = Diary.AllyPilotPlaceFromID(AllyEffected);
		string[] BalloonKillsArray = BalloonKills.Split("|"[0]);
		int NewKillCount = int.Parse(BalloonKillsArray[placeinstring]);
		NewKillCount += 1;
		BalloonKillsArray[placeinstring] = NewKillCount.ToString();
		var finalString = string.Empty;
		for (var i = 0; i < BalloonKillsArray.Length; i++) {
			finalString = finalString + BalloonKillsArray[i].ToString();
			if (i < BalloonKillsArray.Length - 1)
                finalString = finalString + "|";
		}
		
		ScoreCalc.BalloonKills = finalString;
	}

	public static void AllyShotDown (int AllyEffected)
	{
		
		var placeinstring = Diary.AllyPilotPlaceFromID(AllyEffected);
		string[] AllyStatesArray = AllyStates.Split("|"[0]);
		
		// Sets the slot to "KIA", the value that SurvivingAllies and AllyStateGet test for.
		AllyStatesArray[placeinstring] = "KIA";
		
		var finalString = string.Empty;
		for (var i = 0; i < AllyStatesArray.Length; i++) {
			finalString = finalString + AllyStatesArray[i].ToString();
			if (i < AllyStatesArray.Length - 1)
                finalString = finalString + "|";
		}
	
		AllyStates = finalString;
		
	}
	
	public static void PlayerKill (int KillType)
	{
	
		// Kill types 1 to 4 each have their own counter; any other value is not counted.
		if (KillType == 1) {
			Debug.Log("Player  Killed  Plane Type 1");
			ScoreCalc.PlayerKills01 += 1;
		}
		if (KillType == 2) {
			Debug.Log("Player  Killed  Plane Type 2");
			ScoreCalc.PlayerKills02 += 1;
		}
		if (KillType == 3) {
			Debug.Log("Player  Killed  Plane Type 3");
			ScoreCalc.PlayerKills03 += 1;
		}
		if (KillType == 4) {
			Debug.Log("Player  Killed  Plane Type 4");
			ScoreCalc.PlayerKills04 += 1;
		}
	}
	
	public static void PlayerRepp ()
	{
		
		ScoreCalc.Playerrepromands += 1;
		LvlEnd.Repromanded = true;
		
		Debug.Log("REPROMANDD++");
	
	}
	
	public static void PlayerKilled (int EnemyCount)
	{
		Debug.Log("PLAYER KILLED MSG¬!!");
		if (!DogfightController.TutorialMission) {
			ScoreCalc.PlayerState = 1;
			
			string[] ArrayOfAllies = SurvivingAllies().Split("|"[0]);
			
			var MaximumPilotKill = 0;
			
			for (var i = 0; i < ArrayOfAllies.Length; i++) {
				if (ArrayOfAllies[i] != string.Empty)
                    MaximumPilotKill += int.Parse(SquadronRec.GetSpecificKills(int.Parse(ArrayOfAllies[i])));
			}
			// Each enemy rolls once. The ally roll is below allies×5 and the enemy roll below
			// enemies×10, so 2 allies facing 3 enemies pit 0–9 against 0–29. A higher ally roll
			// gives a random survivor a kill. Otherwise a random survivor is shot down and the
			// list rebuilt, so the dead are not picked again.
			for (var i = 0; i < EnemyCount; i++) {
				if (UnityEngine.Random.Range(0,ArrayOfAllies.Length*5) > UnityEngine.Random.Range(0,EnemyCount*10)) {
					// Once every ally is down, SurvivingAllies is empty, and this check keeps
					// int.Parse off the empty string.
					if (SurvivingAllies() != string.Empty) {
						KilledEnemy(int.Parse(ArrayOfAllies[UnityEngine.Random.Range(0,ArrayOfAllies.Length)]));
					}
				} else {  
					if (SurvivingAllies() != string.Empty) {
						var WhichPilot = int.Parse(ArrayOfAllies[UnityEngine.Random.Range(0,ArrayOfAllies.Length)]);
						AllyShotDown(WhichPilot);
						ArrayOfAllies = SurvivingAllies().Split("|"[0]);
					}
				}
			}
		}
	}

	public static string SurvivingAllies ()
	{
		string[] ArrayAllState = AllyStates.Split("|"[0]);
		string[] ArrayPilot = Diary.GetAllyPilotsList().Split("|"[0]);
		
		var Survivors = string.Empty;
		
		// States and pilots are matched by position, so both strings must share slot order. The
		// survivors come back as roster indices joined with "|", or as an empty string.
		for (var i = 0; i < ArrayAllState.Length; i++) {
			if (ArrayAllState[i] != "KIA") {
				if (Survivors != string.Empty)
                    Survivors = Survivors + "|";
				Survivors = Survivors + ArrayPilot[i];
			}
		}
		print(Survivors);
		return Survivors;
	}

	public static void PlayerShotDown ()
	{
		ScoreCalc.ShotDown = true;
	}

	public static bool WasPlayerShowDown ()
	{
		
		
		
		print(ScoreCalc.PlayerState);
		// Returns true only after GetPlayerState has set PlayerState to 2 or 11.
		return (ScoreCalc.PlayerState == 2 || ScoreCalc.PlayerState == 11);
	}
	
	
	public static string GetPlayerState ()
	{
		// Reprimands take priority: an unharmed player with any reprimand becomes state 2 and gets
		// the reprimand text. Without reprimands, ShotDown sets state 11 even over a death.
		// Ditched returns the ditch text and leaves the state unchanged. Otherwise, the text for
		// the state is looked up.
		if (ScoreCalc.PlayerState == 0 && ScoreCalc.Playerrepromands != 0) {
			ScoreCalc.PlayerState = 2;
		}
		string stateText = string.Empty ;
		if (ScoreCalc.Playerrepromands != 0) {
			stateText = Translator.GetText("#Reprimanded");
		} else {
			if (ScoreCalc.ShotDown)
				ScoreCalc.PlayerState = 11;
			
			else if (ScoreCalc.Ditched){
				stateText = Translator.GetText("#Ditch");
				return stateText;
			}
			stateText = Translator.PersonState(ScoreCalc.PlayerState);
			
		}
		
		return stateText;
	}
	
	public static int GetPlayerKills ()
	{

		return ScoreCalc.PlayerKills01+ScoreCalc.PlayerKills02+ScoreCalc.PlayerKills03+ScoreCalc.PlayerKills04;
	}

	public static int AllyKillsGet (int AllyRequest)
	{
		string[] KillSplit = AllyKills.Split ("|"[0]);
		// AllyRequest is a slot index, not a roster index.
		return int.Parse(KillSplit[AllyRequest]);
	}
	public static int AllyKillsGetBalloons (int AllyRequest)
	{
		print(BalloonKills);
		string[] KillSplit = BalloonKills.Split ("|"[0]);
		return int.Parse(KillSplit[AllyRequest]);
	}
	
	public static int AllyStateGet (int AllyRequest)
	{
		string[] StateSplit = AllyStates.Split ("|"[0]);
		int returnvalue;
		if (StateSplit[AllyRequest] == "KIA") {
			returnvalue = 0;
		} else {
			returnvalue = 1;
		}
		return returnvalue;
	}

	public static string AllyStateGetFormated (int AllyRequest)
	{
		string[] StateSplit = AllyStates.Split ("|"[0]);
		if (StateSplit[AllyRequest] == "KIA") {
			// A killed ally gets the text for person state 1, and a living one the text for state
			// 0.
			return Translator.PersonState(1);
		} else {
			return Translator.PersonState(0);
		}
		
		
	}

	public static void SaveandReset ()
	{
		//to log casyalties and keep good data
		ScoreCalc.Ditched = false;
		ScoreCalc.ShotDown = false;

		// The casualty record is wiped before this mission's losses are logged into it.
		CasualtiesStatics.WipeSlate();

		
		//log the current pilot player sellected, and his kills
		CharRec.AddKillsSpecific(GlobalVars.PlayerSellected, PlayerKills01, PlayerKills02, PlayerKills03, PlayerKills04);
		
		string[] AllyDataPilots = Diary.GetAllyPilotsList().Split("|"[0]);
		string[] AllyDataKills = AllyKills.Split("|"[0]);
		string[] AllyDataState = AllyStates.Split("|"[0]);
		
		// With no allies the split gives one empty string, so the loop is skipped rather than
		// parsing it.
		if (Diary.GetAllyPilotsList() != string.Empty) {
			for (var i = 0; i < AllyDataPilots.Length; i++) {
				
				int j = 0;
				// Makes one AddConfirmedKill call per tallied kill, so an ally with 3 kills gets
				// three calls.
				for (j = int.Parse(AllyDataKills[i]); j > 0; j--) {
				    Debug.Log(AllyDataPilots[i] + "  : " + i);
					SquadronRec.AddConfirmedKill(int.Parse(AllyDataPilots[i]));
				}
				
				SquadronRec.AddCompletedMission(int.Parse(AllyDataPilots[i]));
				
				if (AllyDataState[i] == "KIA") {
					CasualtiesStatics.SetLostPilot(int.Parse(AllyDataPilots[i]));
				}
			}
		}
		// Only state 1 records the player's death; a shot-down player already set to 11 by
		// GetPlayerState is not recorded here.
		if (ScoreCalc.PlayerState==1) {
			CasualtiesStatics.PlayerAlsoDied();
		}
	}
}//SCORE
