using UnityEngine;

/// <summary>
/// The PC main menu and flight school, driven by its buttons (FlightSchoolMenu, AddNewPilotMenu,
/// PilotsNamesButtons, SkillBarChangeAction, MenuAction, SubMenu). MenuState picks the panel shown:
/// 0 the sub menu, 1 the flight school, 2 a new pilot's name, 3 his skills, 4 viewing a pilot,
/// 5 "delete him?", 6 "quit?".
/// </summary>
[System.Serializable]
public class MainMenu : MainMenuparent
{
	public int MenuState = 0;
	// One root per MenuState; only the current one is active.
	public GameObject[] statePanels = new GameObject[0];
	// The flight school's name rows, by PilotsNamesButtons.ButtonPlayerID.
	public TextMesh[] pilotNameTexts = new TextMesh[0];
	public int maxNoOfPilots = 6;
	// The points each skill bar starts with (skill names run from 1).
	public int startingPoints = 1;
	// The new pilot's name, typed in state 2.
	public string PilotName = string.Empty;
	public TextMesh viewNameText;
	public TextMesh viewRankText;
	public TextMesh viewMissionsText;
	public TextMesh viewKillsText;
	// Flying, mechanics, stamina and shooting.
	public TextMesh[] viewSkillTexts = new TextMesh[4];
	public string optionsLevel = "OptionsMenu";

	int selectedPilot = -1;
	int stateBeforeQuit = 1;

	public virtual void Start()
	{
		ShowPilots();
		// Back in the menu, no training flight is under way.
		DogfightController.TutorialMission = false;
	}

	public virtual void Update()
	{
		for (int i = 0; i < statePanels.Length; i++)
			if (statePanels[i] != null)
				statePanels[i].SetActive(i == MenuState);
	}

	public virtual void OnGUI()
	{
		if (MenuState == 2)
			PilotName = GUI.TextField(new Rect(Screen.width * 0.3f, Screen.height * 0.45f, Screen.width * 0.4f, Screen.height * 0.1f), PilotName, 20);
	}

	void ShowPilots()
	{
		for (int i = 0; i < pilotNameTexts.Length; i++)
			if (pilotNameTexts[i] != null)
				pilotNameTexts[i].text = i < SaveLoadData.currentSaveData.characters.Count ? CharRec.RequestSpecificName(i) : string.Empty;
	}

	bool PilotChosen()
	{
		return selectedPilot >= 0 && selectedPilot < SaveLoadData.currentSaveData.characters.Count;
	}

	public virtual void PilotButtonDown(int pilot)
	{
		if (pilot < SaveLoadData.currentSaveData.characters.Count)
			selectedPilot = pilot;
	}

	public virtual void AddPilotButtonFunc()
	{
		if (SaveLoadData.currentSaveData.characters.Count >= maxNoOfPilots)
			return;
		PilotName = string.Empty;
		MenuState = 2;
	}

	/// <summary>
	/// With a name typed, goes on to the skills, every bar at startingPoints.
	/// </summary>
	public virtual void AcceptNameButtion()
	{
		PilotName = PilotName.Trim();
		if (PilotName.Length == 0)
			return;
		for (int i = 0; i < skillBars.Length; i++)
			if (skillBars[i] != null)
				skillBars[i].SetCurrentPoints(startingPoints);
		FreePoints = TotalPoints - UsedPoints();
		MenuState = 3;
	}

	public virtual void CancelPilotNewbuttion()
	{
		MenuState = 1;
	}

	public virtual void DoneAddPilotButtion()
	{
		CharRec.CreateNewPilot(PilotName, skillBars[0].currentNumberOfPoints, skillBars[1].currentNumberOfPoints, skillBars[2].currentNumberOfPoints, skillBars[3].currentNumberOfPoints);
		CharRec.PlayerSaveData();
		ShowPilots();
		MenuState = 1;
	}

	/// <summary>
	/// An arrow beside a skill bar: right gives it a free point, left takes one back.
	/// </summary>
	public virtual void SkillButtonPressed(bool leftRight, int skill)
	{
		if (leftRight && FreePoints <= 0)
			return;
		skillBars[skill].SetCurrentPoints(skillBars[skill].currentNumberOfPoints + (leftRight ? 1 : -1));
		SkillBarMoved(skill);
	}

	public virtual void DeletePilotButtonFunc()
	{
		if (PilotChosen())
			MenuState = 5;
	}

	public virtual void AreYouSureDelete(bool yes)
	{
		if (yes)
		{
			CharRec.RemovePilot(selectedPilot);
			CharRec.PlayerSaveData();
			selectedPilot = -1;
			ShowPilots();
		}
		MenuState = 1;
	}

	public virtual void ViewPilotButtonFunc()
	{
		if (!PilotChosen())
			return;
		GlobalVars.PlayerSellected = selectedPilot;
		PilotRecord pilot = SaveLoadData.currentSaveData.characters[selectedPilot];
		int[] skills = {pilot.FlyingSkill, pilot.MechSkill, pilot.StaminaSkill, pilot.ShootingSkill};
		if (viewNameText != null) viewNameText.text = pilot.Name;
		if (viewRankText != null) viewRankText.text = CharRec.GetPlayerRank(selectedPilot);
		if (viewMissionsText != null) viewMissionsText.text = CharRec.TotalMissionsDone(selectedPilot).ToString();
		if (viewKillsText != null) viewKillsText.text = CharRec.RequestKIllCount(selectedPilot).ToString();
		for (int i = 0; i < viewSkillTexts.Length && i < skills.Length; i++)
			if (viewSkillTexts[i] != null)
				viewSkillTexts[i].text = Translator.GetSkillRankName(i, skills[i]);
		MenuState = 4;
	}

	public virtual void BackfromView()
	{
		MenuState = 1;
	}

	/// <summary>
	/// The chosen pilot starts flight school at its first lesson (as FlightSchoolHandle does).
	/// </summary>
	public virtual void TrainingButtonFunk()
	{
		if (!PilotChosen())
			return;
		GlobalVars.PlayerSellected = selectedPilot;
		SaveLoadData.currentSaveData.TutorialsComplete = 0;
		DogfightController.TutorialMission = true;
		Loading.LoadLevel("DogfightPrefabTest");
		ZenraviaScenes.TutorialEngaged = true;
		SaveLoadData.SaveCurrentData();
	}

	/// <summary>
	/// A pilot with his wings joins a new squadron and becomes the one played; back to the sub menu.
	/// </summary>
	public virtual void JoinSquadButtonFunk()
	{
		if (!PilotChosen() || CharRec.RequestMissDog(selectedPilot) == 999)
			return;
		SquadronRec.CreateNewRoster();
		GlobalVars.PlayerSellected = selectedPilot;
		SaveLoadData.SaveCurrentData();
		MenuState = 0;
	}

	public virtual void QuitButtonFunk()
	{
		if (MenuState != 6)
			stateBeforeQuit = MenuState;
		MenuState = 6;
	}

	public virtual void QuitorBack(bool quit)
	{
		if (quit)
			Application.Quit();
		else
			MenuState = stateBeforeQuit;
	}

	public virtual void CancelButtonFunk()
	{
		selectedPilot = -1;
		MenuState = 0;
	}

	public virtual void OptionsHit()
	{
		Application.LoadLevel(optionsLevel);
	}
}
