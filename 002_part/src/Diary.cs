/*
 * Holds the mission in hand as static state that the rest of the game reads. SetCurrentMission
 * stores the mission number and its mission string. For a dogfight it also draws distinct roster
 * indices into SellectedPilots and joins them into PilotsInMission, for example "4|0|7". The other
 * methods read that state back, so SetCurrentMission must run first. The ally slot order in
 * PilotsInMission is the order that the briefing lists and ScoreCalc's per-ally strings follow.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Diary : MonoBehaviour
{
	[System.NonSerialized]
	public static string CurrentMissionStuff;

	[System.NonSerialized]
	public static string PilotsInMission = string.Empty;
	[System.NonSerialized]
	public static UnityScript.Lang.Array SellectedPilots = new UnityScript.Lang.Array();
	[System.NonSerialized]
	public static int CurrentMissionID;

	public static string FormatedDiaryText ()
	{
		// Gives the saved mission date, a blank line, then the text under key "Dir" plus the
		// mission number.
		return GetMissionDate() + "\n \n" + Translator.GetText("Dir" + CurrentMissionID.ToString());
	}

	/// <summary>
	/// Makes mission MissionNo the one in hand. Its "Mis" text is the mission string: the kind
	/// ('1' dogfight, '2' strafing, '3' bombing), then for a dogfight the objective digit
	/// (ObjectiveType) and the flight size digit, for strafing and bombing the three-digit level
	/// number. Only a dogfight takes wingmen.
	/// </summary>
	public static void SetCurrentMission (int MissionNo)
	{
		CurrentMissionID = MissionNo;
		CurrentMissionStuff = Translator.GetText("Mis" + MissionNo.ToString());
		// Wingmen are cleared first, so a strafing or bombing mission keeps no team from an
		// earlier dogfight. SellectedPilots itself is cleared only inside AssignMissionTeam.
		PilotsInMission = string.Empty;
		if (CurrentMissionStuff[0] == '1') AssignMissionTeam();
	}

	public static string GetMissionTypeString ()
	{
		return "Dog";
	}

	public static void AssignMissionTeam ()
	{
		SellectedPilots.clear();
		// For a mission string "113" this is 3, giving three wingmen.
		int MissionFlightCount = int.Parse(CurrentMissionStuff[2].ToString()); //the amount of hed pilots in the flight for the misson.
		int rosterIndex;
		for (; MissionFlightCount > 0; MissionFlightCount -= 1) {
			
			rosterIndex = UnityEngine.Random.Range(0, SquadronRec.HowManyRoster());
			// Draws again until CompareArray reports the index unused, so no pilot is picked
			// twice. This needs at least as many roster entries as the flight size.
			while (!(CompareArray(rosterIndex))) {
				rosterIndex = UnityEngine.Random.Range(0, SquadronRec.HowManyRoster());
			}
			SellectedPilots.push(rosterIndex);
		}
		
		PilotsInMission = string.Empty;

		// Joins the picks with "|" between them and none trailing, so picks 4, 0 and 7 give
		// "4|0|7".
		for (int j = 0; j < SellectedPilots.length; j += 1) {
			
			PilotsInMission += SellectedPilots[j];
			if (j < SellectedPilots.length - 1) PilotsInMission += "|";
		}
	}

	/// <summary>
	/// Returns true when rosterIndex is not yet in SellectedPilots.
	/// </summary>
	public static bool CompareArray (int rosterIndex)
	{
		bool result = true;
		for (int i = 0; i < SellectedPilots.length; i += 1) {
			if (object.Equals(SellectedPilots[i], rosterIndex)) result = false;
		}
		return result;
	}

	public static string GetMissionDate ()
	{
		return Translator.GetDate(SaveLoadData.currentSaveData.MissionUpto);
	}

	public static string GetMissionIntroText ()
	{
		return Translator.GetText("Int" + CurrentMissionID.ToString());
	}

	public static string GetListORanks ()
	{
		string[] SplitMissionTeam = PilotsInMission.Split("|"[0]);
		
		string ReturnString = CharRec.GetPlayerRank(GlobalVars.PlayerSellected) + "\n";
		
		// An empty list splits into one empty string, which int.Parse would reject, so only the
		// player's line is returned.
		if (PilotsInMission == string.Empty) return ReturnString;
		
		for (int i = 0; i < SplitMissionTeam.Length; i++) {
			int rosterIndex = int.Parse(SplitMissionTeam[i]);
			ReturnString += (SquadronRec.GenerateSpecificRank(rosterIndex) + "\n");
		}
		return ReturnString;
	}

	public static string GetListONames ()
	{
		string[] SplitMissionTeam = PilotsInMission.Split("|"[0]);
		
		string ReturnString = CharRec.RequestSpecificName(GlobalVars.PlayerSellected) + "\n";
		
		if (PilotsInMission == string.Empty) return ReturnString;
		
		for (int i = 0; i < SplitMissionTeam.Length; i++) {
			int rosterIndex = int.Parse(SplitMissionTeam[i]);
			ReturnString += (SquadronRec.GetSpecificName(rosterIndex) + "\n");
			
		}
		return ReturnString;
	}

	public static string GetMissionRosterDiaryFormat ()
	{
		string[] SplitMissionTeam = PilotsInMission.Split("|"[0]);
		
		string ReturnString = CharRec.GetPlayerRank(GlobalVars.PlayerSellected) + "   " + CharRec.RequestSpecificName(GlobalVars.PlayerSellected) + "\n";
		
		if (PilotsInMission == string.Empty) return ReturnString;
		
		for (int i = 0; i < SplitMissionTeam.Length; i++) {
			int rosterIndex = int.Parse(SplitMissionTeam[i]);
			ReturnString += (SquadronRec.GenerateSpecificRank(rosterIndex) + "   " + SquadronRec.GetSpecificName(rosterIndex) + "\n");
			
		}
		return ReturnString;
	}

	public static string GetObjectives ()
	{
		return CurrentMissionStuff[1].ToString();
	}

	public static string GetAllyPilotsList ()
	{
		return PilotsInMission;
	}

	public static string GetAllyFromPossInList (int AllyNeed)
	{
		string[] SplitAllyTeam = PilotsInMission.Split("|"[0]);
		// AllyNeed is a slot index, with 0 being the first wingman; the result is that wingman's
		// roster index as text.
		return SplitAllyTeam[AllyNeed];
	}

	public static string GetAllyRankFromPossInList (int AllyNeed)
	{
		// Index 0 here is the player's rank line, so wingman slot n sits at n+1.
		string[] SplitAllyTeam = GetListORanks().Split("\n"[0]);
		
		return SplitAllyTeam[AllyNeed];
	}

	public static string GetPilotName (int AllyNeeded)
	{
		return SquadronRec.GetSpecificName(int.Parse(GetAllyFromPossInList(AllyNeeded)));
	}

	/// <summary>
	/// Returns the slot of a roster index in the ally list, or 0 when no slot matches.
	/// </summary>
	public static int AllyPilotPlaceFromID (int AllyID)
	{
		string[] SplitPilotTeam = PilotsInMission.Split("|"[0]);
		for (int i = 0; i < SplitPilotTeam.Length; i++) {
			if (SplitPilotTeam[i] == AllyID.ToString()) {
				return i;
			}
		}
		return 0;
	}

	public static int HowManyAllyPilots ()
	{
		string[] SplitPilotTeam = PilotsInMission.Split("|"[0]);
		// Splitting an empty string still yields one element, hence the explicit empty check.
		if (PilotsInMission != string.Empty)
			return SplitPilotTeam.Length;
		else return 0;
	}

	public static int GetMissionType ()
	{
		// '1' dogfight, '2' strafing, '3' bombing, as the briefing reads them.
		if (CurrentMissionStuff[0] == '1') {
			return 0;
		}
		if (CurrentMissionStuff[0] == '2') {
			return 1;
		}
		if (CurrentMissionStuff[0] == '3') {
			return 2;
		}
		// Any other leading character falls back to 0, the dogfight value.
		return 0;
	}
}
