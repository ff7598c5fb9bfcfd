using UnityEngine;

[System.Serializable]
public class ZenraviaContinueAction : BaseAction {
	
	public MobileMenuManager menuManager;
	public NewspaperMenuHandle newspaperHandle;
	public Top10Handle topTenHandle; 
	public string flightSchoolMenuName = "Flight School";
	public string rosterMenuName = "Flight School";
	public string medalMenuName = string.Empty;
	public string newspaperName = string.Empty;
	public string topTenName = string.Empty;


	/// <summary>
	/// Handles continue on the commander's speech. The outcome depends on ZenraviaScenes.ZenraviaState
	/// as set by ZenraviaMenuHandle, and on a medal earned on the mission, which is shown next.
	/// </summary>
	public override void  OnAction ()
	{
		//checks if the ZenraviaScenes.TutorialEngaged (if it's a training mission)
		if (ZenraviaScenes.TutorialEngaged)
		{
			//the first mission of tutorial (Dogfight)
			if (SaveLoadData.currentSaveData.TutorialsComplete == 0) 
			{
				// Advances the tutorial and loads the next training level; 999 marks all tutorials
				// as done.
				SaveLoadData.currentSaveData.TutorialsComplete += 1; 
				Loading.LoadLevel("StrafeTest");
				ZenraviaScenes.TutorialEngaged = true;
			}
			//the second mission
			else if (SaveLoadData.currentSaveData.TutorialsComplete == 1)
			{
				SaveLoadData.currentSaveData.TutorialsComplete += 1; 
				Loading.LoadLevel("Bombing");
				ZenraviaScenes.TutorialEngaged = true;
			}
			//the third mission
			else if (SaveLoadData.currentSaveData.TutorialsComplete == 2)
			{
				ZenraviaScenes.EndFlightSchool();
				
				if (menuManager != null)
				{
					menuManager.ChangeMenu(flightSchoolMenuName);
				}
			}
			
			SaveLoadData.SaveCurrentData();
		}
		else if (MedalGet.MedalGotType != (int)MedalGet.MedalType.None && ZenraviaScenes.ZenraviaState != 6 && ZenraviaScenes.ZenraviaState != 11)
		{
			menuManager.ChangeMenu(medalMenuName); //a medal earned on the mission comes next, as after the flight log
		}
		else if(ZenraviaScenes.ZenraviaState >= 1 && ZenraviaScenes.ZenraviaState <= 5) //promotion text is being shown
		{
			//show newspaper if next if needed and not showing Top 10
			if (topTenHandle != null && topTenHandle.ShouldShowTop10(SaveLoadData.currentSaveData.MissionUpto) != -1)
			{
				// The Top 10 takes priority over the newspaper, and the roster is the fallback.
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
		else if (ZenraviaScenes.ZenraviaState == 6) //the pilot is dissmisd
		{
			// State 11 is handled here before the 7–11 range, so on the fifth failed mission the
			// pilot is removed and the later range never reaches it.
			CharRec.RemovePilot(GlobalVars.PlayerSellected);
			menuManager.ChangeMenu(flightSchoolMenuName);
		}
		else if (ZenraviaScenes.ZenraviaState == 11) //the pilot is dissmisd
		{
			CharRec.RemovePilot(GlobalVars.PlayerSellected);
			menuManager.ChangeMenu(flightSchoolMenuName);
		}
		else if (ZenraviaScenes.ZenraviaState >= 7 && ZenraviaScenes.ZenraviaState <= 11) //Repromands or failed missions
		{
			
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

}
