using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The AI wingmen of the save's squadron (SaveLoadData.currentSaveData.Roster), by roster index.
/// The roster keeps its size: a lost wingman's place goes to a new arrival (CasualtiesStatics).
/// </summary>
public static class SquadronRec
{
	// At least the largest flight (one digit, Diary.AssignMissionTeam).
	const int RosterSize = 12;
	static string[] FirstNames = {"Albert", "Arthur", "Cecil", "Edward", "Frank", "George", "Harold", "Henry", "Jack", "Percy", "Thomas", "Walter"};
	static string[] LastNames = {"Allen", "Baker", "Carter", "Dawson", "Ellis", "Fisher", "Graham", "Hall", "Irving", "Jones", "Kent", "Lewis", "Marsh", "Norris", "Palmer", "Reid"};

	static List<WingmanRecord> Roster()
	{
		return SaveLoadData.currentSaveData.Roster;
	}

	public static int HowManyRoster()
	{
		return Roster().Count;
	}

	/// <summary>
	/// The rank earned by his kills, hidden ones included (Translator.TranslateRank).
	/// </summary>
	public static string GenerateSpecificRank(int wingman)
	{
		return Translator.TranslateRank(Roster()[wingman].Kills + Roster()[wingman].HiddenKills);
	}

	public static string GetSpecificName(int wingman)
	{
		return Roster()[wingman].Name;
	}

	public static string GetSpecificKills(int wingman)
	{
		return Roster()[wingman].Kills.ToString();
	}

	public static int GetSpecificHiddenKills(int wingman)
	{
		return Roster()[wingman].HiddenKills;
	}

	public static void AddConfirmedKill(int wingman)
	{
		Roster()[wingman].Kills += 1;
	}

	public static void AddCompletedMission(int wingman)
	{
		Roster()[wingman].Missions += 1;
	}

	/// <summary>
	/// A new squadron of RosterSize new wingmen, as a pilot joins it.
	/// </summary>
	public static void CreateNewRoster()
	{
		Roster().Clear();
		while (Roster().Count < RosterSize)
			Roster().Add(NewWingman());
	}

	/// <summary>
	/// A wingman with a name not yet on the roster or among the arrivals, no kills, and some
	/// hidden ones (0 to 27, so a skill of 0 to 3).
	/// </summary>
	public static WingmanRecord NewWingman()
	{
		WingmanRecord wingman = new WingmanRecord();
		do
			wingman.Name = FirstNames[Random.Range(0, FirstNames.Length)] + " " + LastNames[Random.Range(0, LastNames.Length)];
		while (Roster().Exists(w => w.Name == wingman.Name) || CasualtiesStatics.NewArrivals.Exists(w => w.Name == wingman.Name));
		wingman.HiddenKills = Random.Range(0, 28);
		return wingman;
	}
}
