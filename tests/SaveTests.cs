using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests
{
	/// <summary>An empty save folder, English texts, no save in hand, the first slot and pilot.</summary>
	static void NewMachine()
	{
		Host.Reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
		Translator.LanguageState = CurrentLanguage.English;
		Translator.LoadIntoMemoryText();
		SaveLoadData.SetSaveFolder();
		SaveLoadData.currentSaveSlot = 0;
		SaveLoadData.currentSaveData = null;
		GlobalVars.PlayerSellected = 0;
		CasualtiesStatics.WipeSlate();
	}

	/// <summary>As the save menu starts a game (SaveManagerHandle.ConfirmNewGame).</summary>
	static void NewGame(int slot)
	{
		SaveLoadData.currentSaveSlot = slot;
		SaveLoadData.currentSaveData = new SaveAccount();
		SaveLoadData.currentSaveData.Difficulty = 2;
		SaveLoadData.FetchCurrentData();
		SaveLoadData.SaveCurrentData();
	}

	static void Reload()
	{
		SaveLoadData.currentSaveData = null;
		SaveLoadData.FetchCurrentData();
	}

	[Fact]
	public void SlotsKeepTheirGamesAndEveryFifthMissionIsBackedUp()
	{
		NewMachine();
		Assert.Equal(new[] { "", "", "" }, SaveLoadData.CheckForUsedSlot());
		NewGame(1);
		// Missions 5 and 6 flown, saved as the flight log does (backup when MissionUpto % 5 == 0).
		for (int mission = 5; mission <= 6; mission++)
		{
			SaveLoadData.currentSaveData.MissionUpto = mission;
			SaveLoadData.SaveCurrentData();
			if (SaveLoadData.currentSaveData.MissionUpto % 5 == 0)
				SaveLoadData.CreateBackup();
		}
		Reload();
		Assert.Equal(6, SaveLoadData.currentSaveData.MissionUpto);
		Assert.Equal(2, SaveLoadData.currentSaveData.Difficulty);
		Assert.Equal(new[] { "", "19 March 1917", "" }, SaveLoadData.CheckForUsedSlot());
		Assert.Equal(new[] { false, true, false }, SaveLoadData.SlotStatus);

		// The pilot dies: the revert question offers the backup, and reverting is kept on file.
		Assert.True(SaveLoadData.IsThereBackup());
		Assert.Equal("16 March 1917", SaveLoadData.GetBackupDate());
		SaveLoadData.RecoverBackup();
		Reload();
		Assert.Equal(5, SaveLoadData.currentSaveData.MissionUpto);

		SaveLoadData.ClearSaveSlot(1);
		Assert.Equal(new[] { "", "", "" }, SaveLoadData.CheckForUsedSlot());
		Assert.False(SaveLoadData.IsThereBackup());
	}

	[Fact]
	public void PilotsRosterAndLossesAreKeptOnFile()
	{
		NewMachine();
		NewGame(0);
		CharRec.CreateNewPilot("Waldo P Barnstormer", 1, 1, 1, 1);
		CharRec.CreateNewPilot("Amos Tuck", 3, 2, 4, 1);
		// Amos flies flight school, and gets his wings when it ends.
		GlobalVars.PlayerSellected = 1;
		ZenraviaScenes.EndFlightSchool();
		SaveLoadData.SaveCurrentData();
		SquadronRec.CreateNewRoster();

		// A mission as ScoreCalc.SaveandReset logs it: his kills, a wingman's kill, a wingman lost.
		CasualtiesStatics.WipeSlate();
		CharRec.AddKillsSpecific(1, 1, 0, 2, 0);
		SquadronRec.AddConfirmedKill(4);
		SquadronRec.AddCompletedMission(4);
		CasualtiesStatics.SetLostPilot(7);
		string lost = SquadronRec.GetSpecificName(7);
		CasualtiesStatics.AcceptAndSet();
		SaveLoadData.SaveCurrentData();
		Reload();
		Assert.Equal(new[] { 999, 1 }, new[] { CharRec.RequestMissDog(0), CharRec.RequestMissDog(1) });
		Assert.Equal(3, CharRec.RequestKIllCount(1));
		Assert.Equal(1, CharRec.TotalMissionsDone(1));
		Assert.Equal("Second Lieutenant", CharRec.GetPlayerRank(1));
		Assert.Equal(12, SquadronRec.HowManyRoster());
		Assert.Equal("1", SquadronRec.GetSpecificKills(4));
		Assert.NotEqual(lost, SquadronRec.GetSpecificName(7));
		Assert.Equal("0", SquadronRec.GetSpecificKills(7));

		// Amos dies on mission 5: he leaves the list for the memorial, dated by that mission.
		SaveLoadData.currentSaveData.MissionUpto = 5;
		CasualtiesStatics.WipeSlate();
		CasualtiesStatics.PlayerAlsoDied();
		CasualtiesStatics.AcceptAndSet();
		SaveLoadData.SaveCurrentData();
		Reload();
		Assert.Equal(1, CharRec.HowManyCharacters());
		Assert.Equal("Waldo P Barnstormer", CharRec.RequestSpecificName(0));
		MemorialRecord grave = SaveLoadData.currentSaveData.Memorials[0];
		Assert.Equal("Amos Tuck 3 1 16/3/1917", grave.Name + " " + grave.Kills + " " + grave.Missions + " " + grave.DeathDay + "/" + grave.DeathMonth + "/" + grave.DeathYear);
	}

	[Fact]
	public void NoSaveMeans999PilotsAndAnEmptySaveNone()
	{
		NewMachine();
		SaveLoadData.FetchCurrentData();
		Assert.Equal(999, CharRec.HowManyCharacters());
		NewGame(0);
		Assert.Equal(0, CharRec.HowManyCharacters());
	}

	[Fact]
	public void LossesAreAppliedOnceAndEachGetsANewArrival()
	{
		NewMachine();
		NewGame(0);
		CharRec.CreateNewPilot("A", 1, 1, 1, 1);
		CharRec.CreateNewPilot("B", 1, 1, 1, 1);
		SquadronRec.CreateNewRoster();
		CasualtiesStatics.SetLostPilot(2);
		CasualtiesStatics.PlayerAlsoDied();
		CasualtiesStatics.GenerateRandom();
		Assert.Equal(CasualtiesStatics.LostPilots.Count, CasualtiesStatics.NewArrivals.Count);
		Assert.DoesNotContain(CasualtiesStatics.NewArrivals, w => SaveLoadData.currentSaveData.Roster.Exists(r => r.Name == w.Name));
		// The flight log and the funeral screen may both accept: only the first one counts.
		CasualtiesStatics.AcceptAndSet();
		CasualtiesStatics.AcceptAndSet();
		Assert.Equal(1, CharRec.HowManyCharacters());
		Assert.Single(SaveLoadData.currentSaveData.Memorials);
	}
}
