using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's pilots: SaveLoadData.currentSaveData.characters, by index.
/// </summary>
public static class CharRec
{
	static List<PilotRecord> Pilots()
	{
		return SaveLoadData.currentSaveData.characters;
	}

	/// <summary>
	/// The rank his kills have earned (Translator.TranslateRank), as the memorial shows it.
	/// </summary>
	public static string GetPlayerRank(int pilot)
	{
		return Translator.TranslateRank(Pilots()[pilot].Kills);
	}

	public static string RequestSpecificName(int pilot)
	{
		return Pilots()[pilot].Name;
	}

	/// <summary>
	/// The number of pilots; 999 when no save is loaded.
	/// </summary>
	public static int HowManyCharacters()
	{
		if (SaveLoadData.currentSaveData == null)
			return 999;
		return Pilots().Count;
	}

	/// <summary>
	/// The missions he has flown, or 999 while he has no wings.
	/// </summary>
	public static int RequestMissDog(int pilot)
	{
		return Pilots()[pilot].Wings ? Pilots()[pilot].Missions : 999;
	}

	public static void RemovePilot(int pilot)
	{
		Pilots().RemoveAt(pilot);
	}

	public static void CreateNewPilot(string name, int flying, int mech, int stamina, int shooting)
	{
		PilotRecord pilot = new PilotRecord();
		pilot.Name = name;
		pilot.FlyingSkill = flying;
		pilot.MechSkill = mech;
		pilot.StaminaSkill = stamina;
		pilot.ShootingSkill = shooting;
		Pilots().Add(pilot);
	}

	/// <summary>
	/// Logs one flown mission with his kills of each of the four plane types.
	/// </summary>
	public static void AddKillsSpecific(int pilot, int kills1, int kills2, int kills3, int kills4)
	{
		Pilots()[pilot].Kills += kills1 + kills2 + kills3 + kills4;
		Pilots()[pilot].Missions += 1;
	}

	public static string GetRepromandsFormated(int pilot)
	{
		return Pilots()[pilot].Reprimands.ToString();
	}

	public static void PlayerSaveData()
	{
		SaveLoadData.SaveCurrentData();
	}

	public static int TotalMissionsDone(int pilot)
	{
		return Pilots()[pilot].Missions;
	}

	public static int RequestKIllCount(int pilot)
	{
		return Pilots()[pilot].Kills;
	}
}
