using UnityEngine;

/// <summary>
/// The commander's scene on PC, and the state of his speech, shared with the mobile menus.
/// ZenraviaState: 0 tutorial, 1-5 promotion, 6 dismissal, 7-8 reprimand warnings, 9-11 failed
/// mission warnings (11 dismisses).
/// </summary>
[System.Serializable]
public class ZenraviaScenes : MonoBehaviour
{
	public static bool TutorialEngaged = false;
	public static int ZenraviaState = 0;
	// True when the last tutorial mission was won.
	public static bool WinLose = false;
	public static bool NewFailedMiss = false;
	public static bool NewRepromand = false;
	public static int CurrentReppCount = 0;

	/// <summary>
	/// After a training mission: goes on to the next one; after the last, as SkipExtraMissions.
	/// </summary>
	public static void PlayExtraMissions()
	{
		if (SaveLoadData.currentSaveData.TutorialsComplete == 0)
		{
			SaveLoadData.currentSaveData.TutorialsComplete += 1;
			Loading.LoadLevel("StrafeTest");
		}
		else if (SaveLoadData.currentSaveData.TutorialsComplete == 1)
		{
			SaveLoadData.currentSaveData.TutorialsComplete += 1;
			Loading.LoadLevel("Bombing");
		}
		else
		{
			SkipExtraMissions();
			return;
		}
		TutorialEngaged = true;
		SaveLoadData.SaveCurrentData();
	}

	/// <summary>
	/// Flight school is over: the tutorials count as done (999), and the pilot who flew them
	/// (GlobalVars.PlayerSellected) gets his wings.
	/// </summary>
	public static void EndFlightSchool()
	{
		SaveLoadData.currentSaveData.TutorialsComplete = 999;
		TutorialEngaged = false;
		SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].Wings = true;
	}

	/// <summary>
	/// Ends flight school and loads the main menu.
	/// </summary>
	public static void SkipExtraMissions()
	{
		EndFlightSchool();
		SaveLoadData.SaveCurrentData();
		Application.LoadLevel("MainMenu");
	}

	/// <summary>
	/// After a lost training mission: flies it again (the PC twin of MobileZenraviaYesNoAction).
	/// </summary>
	public void YesRetryTutorial()
	{
		if (SaveLoadData.currentSaveData.TutorialsComplete == 0)
			Loading.LoadLevel("DogfightPrefabTest");
		else if (SaveLoadData.currentSaveData.TutorialsComplete == 1)
			Loading.LoadLevel("StrafeTest");
		else if (SaveLoadData.currentSaveData.TutorialsComplete == 2)
			Loading.LoadLevel("Bombing");
		SaveLoadData.SaveCurrentData();
	}

	/// <summary>
	/// After a lost training mission: skips it and goes on, as after a win.
	/// </summary>
	public void NODontRetryTutorial()
	{
		PlayExtraMissions();
	}
}
