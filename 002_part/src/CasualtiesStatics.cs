using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The losses of the mission in hand, held until AcceptAndSet applies them to the save: ScoreCalc
/// logs them, GenerateRandom adds the chance loss and names the new arrivals, and the casualties
/// screen can show them before then.
/// </summary>
public static class CasualtiesStatics
{
	// Roster indices of the wingmen lost, and the arrivals who take their places, in step.
	public static List<int> LostPilots = new List<int>();
	public static List<WingmanRecord> NewArrivals = new List<WingmanRecord>();
	// The selected pilot died, on mission deathMission.
	public static bool PlayerDied;
	static int deathMission;

	public static void WipeSlate()
	{
		LostPilots.Clear();
		NewArrivals.Clear();
		PlayerDied = false;
	}

	public static void SetLostPilot(int wingman)
	{
		LostPilots.Add(wingman);
	}

	public static void PlayerAlsoDied()
	{
		PlayerDied = true;
		deathMission = SaveLoadData.currentSaveData.MissionUpto;
	}

	/// <summary>
	/// One mission in ten, one more wingman is lost elsewhere; then each loss gets its arrival.
	/// </summary>
	public static void GenerateRandom()
	{
		if (LostPilots.Count < SquadronRec.HowManyRoster() && Random.Range(0, 10) == 0)
		{
			int wingman = Random.Range(0, SquadronRec.HowManyRoster());
			while (LostPilots.Contains(wingman))
				wingman = Random.Range(0, SquadronRec.HowManyRoster());
			LostPilots.Add(wingman);
		}
		NameArrivals();
	}

	static void NameArrivals()
	{
		while (NewArrivals.Count < LostPilots.Count)
			NewArrivals.Add(SquadronRec.NewWingman());
	}

	/// <summary>
	/// Puts the arrivals in the lost wingmen's places; a dead pilot of the player's goes from his
	/// list to the memorial, dated by the "Dat" text of his last mission (day/month/year). The
	/// slate is then wiped, so a second call changes nothing.
	/// </summary>
	public static void AcceptAndSet()
	{
		NameArrivals();
		for (int i = 0; i < LostPilots.Count; i++)
			SaveLoadData.currentSaveData.Roster[LostPilots[i]] = NewArrivals[i];
		if (PlayerDied)
		{
			PilotRecord pilot = SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected];
			string[] date = Translator.GetRawDate(deathMission).Split('/');
			MemorialRecord memorial = new MemorialRecord();
			memorial.Name = pilot.Name;
			memorial.Kills = pilot.Kills;
			memorial.Missions = pilot.Missions;
			memorial.DeathDay = int.Parse(date[0]);
			memorial.DeathMonth = int.Parse(date[1]);
			memorial.DeathYear = int.Parse(date[2]);
			SaveLoadData.currentSaveData.Memorials.Add(memorial);
			CharRec.RemovePilot(GlobalVars.PlayerSellected);
		}
		WipeSlate();
	}
}
