using UnityEngine;

[System.Serializable]
public class MobileZenraviaYesNoAction : BaseAction {
	
	public bool isYesButton = false;
	public MobileMenuManager menuManager;
	public string flightSchoolMenuName = "Flight School";

	//what to do on each
	public override void OnAction ()
	{
		if (isYesButton)
		{
			YesActions();	
		}
		else
		{
			NoActions();
		}
	}

	/// <summary>
	/// Outside the tutorial, yes and no do nothing.
	/// </summary>
	private void YesActions()
	{
		//check if this is the tutorial
		if (ZenraviaScenes.TutorialEngaged)
		{
			TutorialYesActions();
		}
	}

	private void NoActions()
	{
		//check if this is the tutorial
		if (ZenraviaScenes.TutorialEngaged)
		{
			TutorialNoActions();
		}
	}
	
	//yes in the tutorial
	private void TutorialYesActions()
	{
		// Yes replays the current tutorial level without advancing TutorialsComplete.
		if (SaveLoadData.currentSaveData.TutorialsComplete  == 0) 
		{	
			//start dogfight full brief
			if (GlobalVars.BuildDevice() == buildDevices.PC)
			{
				Loading.LoadLevel ("DogfightPrefabTest");
			}
			else
			{	
				Loading.LoadLevel ("DogfightPrefabTestMobile");
			}	
		}
		else if (SaveLoadData.currentSaveData.TutorialsComplete == 1)
		{
			Loading.LoadLevel("StrafeTest");
			ZenraviaScenes.TutorialEngaged = true;
		}
		else if (SaveLoadData.currentSaveData.TutorialsComplete == 2)
		{
			Loading.LoadLevel("Bombing");
			ZenraviaScenes.TutorialEngaged = true;
		}
		
		SaveLoadData.SaveCurrentData();
	}
	
	//no in the tutorial
	private void TutorialNoActions()
	{
		//the first mission
		if (SaveLoadData.currentSaveData.TutorialsComplete == 0) 
		{
			// No skips the current tutorial level: it counts the level as done and loads the next
			// one. After the third, 999 marks all tutorials as done.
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
			
			if (menuManager)
			{
				menuManager.ChangeMenu(flightSchoolMenuName);
			}
			
		}
	
		SaveLoadData.SaveCurrentData();
	}
	
}
