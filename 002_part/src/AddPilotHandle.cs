using UnityEngine;

/// <summary>
/// The add-pilot screen: the name typed into nameInput and the points on the four skill sliders
/// (skillSliders in sliderIndex order: flying, mechanics, stamina, shooting) make a new pilot. The
/// sliders share skillPoints points; a bar moved past what is left is pulled back to it.
/// </summary>
[System.Serializable]
public class AddPilotHandle : MobileMenuHandle
{
	public MobileMenuManager menuManager;
	public string flightSchoolMenu = "Flight School";
	public PilotNameInput nameInput;
	public AssignSkillSliderBarAction[] skillSliders = new AssignSkillSliderBarAction[0];
	public int startingPoints = 1;
	public int skillPoints = 12;
	public TextMesh freePointsText;
	public DelegateCallerAction doneCallBack;

	public override void StartMenu()
	{
		base.StartMenu();
		for (int i = 0; i < skillSliders.Length; i++)
			skillSliders[i].SetCurrentPoints(startingPoints);
		UpdatePoints();
		if (doneCallBack != null)
			doneCallBack.functionToCall = new MenuCallable(DonePressed);
	}

	public virtual void SkillBarMoved(int sliderIndex)
	{
		int free = FreePoints();
		if (free < 0)
			skillSliders[sliderIndex].SetCurrentPoints(skillSliders[sliderIndex].currentNumberOfPoints + free);
		UpdatePoints();
	}

	/// <summary>
	/// Makes the pilot and goes back to the flight school; without a name nothing happens.
	/// </summary>
	public override void DonePressed()
	{
		string pilotName = nameInput.TextObject.text.Trim();
		if (pilotName.Length == 0)
			return;
		CharRec.CreateNewPilot(pilotName, skillSliders[0].currentNumberOfPoints, skillSliders[1].currentNumberOfPoints, skillSliders[2].currentNumberOfPoints, skillSliders[3].currentNumberOfPoints);
		SaveLoadData.SaveCurrentData();
		menuManager.ChangeMenu(flightSchoolMenu);
	}

	int FreePoints()
	{
		int free = skillPoints;
		foreach (AssignSkillSliderBarAction bar in skillSliders)
			free -= bar.currentNumberOfPoints;
		return free;
	}

	void UpdatePoints()
	{
		if (freePointsText != null)
			freePointsText.text = FreePoints().ToString();
	}
}
