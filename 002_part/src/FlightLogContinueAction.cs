using UnityEngine;

[System.Serializable]
public class FlightLogContinueAction : BaseAction {
	
	public MobileMenuManager menuManager;
	public FlightLogMenuHandle flightLogHandler;
	public CasultiesMenuHandle casultiesHandler; 
	public NewspaperMenuHandle newspaperHandle;
	public Top10Handle topTenHandle; 
	public string funeralMenuName = string.Empty;
	public string casultiesMenuName = string.Empty;
	public string medalMenuName = string.Empty;
	public string zenraviaMenuName = string.Empty;
	public string rosterMenuName = string.Empty; 
	public string newspaperName = string.Empty;
	public string topTenName = string.Empty;

	public override void  OnAction ()
	{
		// The casualty roll happens before any save, and is only committed by AcceptAndSet.
		CasualtiesStatics.GenerateRandom ();
		
		// Only a mission that was not failed saves a revert point, so a failed mission can still
		// be reverted.
		if (ZenraviaScenes.NewFailedMiss == false)
		{
			SaveForRevert();
		}

		// Must run after SaveForRevert, so the revert point holds the state before the mission is
		// recorded.
		GlobalVars.MissionComplete(); //set only when actually pressed go on.... 

		//zenravia state

		if (ZenraviaScenes.NewFailedMiss)
		{
			// A failure adds to the streak, and any success resets it to 0.
			SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow += 1;
		}
		else
		{
			SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow = 0;
		}
	
		// Priority order: casualties first, then the commander's speech, then medals, then Top 10,
		// newspaper or roster.
		if (casultiesHandler != null && casultiesHandler.GetNewArrivalsAndCaulties())
		{
			//only the standard save here if anything has changed
			SaveLoadData.SaveCurrentData();
			menuManager.ChangeMenu(casultiesMenuName);
		}
		else if (ZenraviaScenes.NewRepromand || flightLogHandler.medalNeeded ||  
		         (ZenraviaScenes.NewFailedMiss && SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow >= 3))
		{
			//only the standard save here if anything has changed
			SaveLoadData.SaveCurrentData();
			menuManager.ChangeMenu(zenraviaMenuName);
		}
		else if (MedalGet.MedalGotType != (int)MedalGet.MedalType.None)
		{
			// Casualties are committed only on these two routes; the casualty and speech routes
			// leave them pending.
			CasualtiesStatics.AcceptAndSet (); //at this point theres no going back
			
			//only the standard save here if anything has changed
			SaveLoadData.SaveCurrentData();
			menuManager.ChangeMenu(medalMenuName);
		}
		else
		{
			CasualtiesStatics.AcceptAndSet (); //at this point theres no going back
			
			//only the standard save here if anything has changed
			SaveLoadData.SaveCurrentData();
			
				//show newspaper if next if needed and not showing Top 10
			if (topTenHandle != null && topTenHandle.ShouldShowTop10(SaveLoadData.currentSaveData.MissionUpto) != -1)
			{
				menuManager.ChangeMenu(topTenName);
			}
			else if (newspaperHandle != null && newspaperHandle.GetIfNewspaperNext(SaveLoadData.currentSaveData.MissionUpto))
			{
				menuManager.ChangeMenu(newspaperName);
			}
			else
			{
				menuManager.ChangeMenu(rosterMenuName); //back to the roster menu
			}
		}

	}
	
	//saves for reverting, with a backup every fifth mission
	private void SaveForRevert()
	{
		//standard save
		SaveLoadData.SaveCurrentData();
		
		//check if the backup need to be made
		if ((SaveLoadData.currentSaveData.MissionUpto % 5) == 0)
		{
			//then backup save
			SaveLoadData.CreateBackup();
		}
	}
}
