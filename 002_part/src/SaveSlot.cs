using UnityEngine;

/// <summary>
/// The PC save menu, behind SaveMenuAction (twin of SaveManagerHandle): a slot with a save loads
/// it, an empty one asks the difficulty and targets of a new game. Opened from the options
/// (FromOptionsMenu), back returns there with the slot that was in play (previousSaveSlot).
/// </summary>
[System.Serializable]
public class SaveSlot : MonoBehaviour
{
	public static bool FromOptionsMenu = false;
	public static int previousSaveSlot = 0;

	// Per slot: its name, and its delete button (shown when it holds a save).
	public TextMesh[] slotTexts = new TextMesh[0];
	public GameObject[] deleteButtons = new GameObject[0];
	public GameObject mainView;
	public GameObject deleteView;
	public GameObject newGameView;
	public GameObject backButton;
	public TextMesh difficultyText;
	public GameObject targetsTick;
	// Easy, medium and hard.
	public string[] difficultyHashTags = {"#Easy", "#Medium", "#Hard"};
	public string nextLevel = "MainMenu";
	public string optionsLevel = "OptionsMenu";

	int difficulty = 1;
	bool targets = false;
	int targetSlot = -1;

	public virtual void Start()
	{
		SaveLoadData.SetSaveFolder();
		ShowSlots();
		ShowView(mainView);
	}

	void ShowSlots()
	{
		string[] names = SaveLoadData.CheckForUsedSlot();
		for (int i = 0; i < names.Length; i++)
		{
			if (i < slotTexts.Length && slotTexts[i] != null)
				slotTexts[i].text = SaveLoadData.SlotStatus[i] ? names[i] : Translator.GetText("#NewGame");
			if (i < deleteButtons.Length && deleteButtons[i] != null)
				deleteButtons[i].SetActive(SaveLoadData.SlotStatus[i]);
		}
		if (backButton != null)
			backButton.SetActive(FromOptionsMenu);
	}

	void ShowView(GameObject view)
	{
		if (mainView != null) mainView.SetActive(view == mainView);
		if (deleteView != null) deleteView.SetActive(view == deleteView);
		if (newGameView != null) newGameView.SetActive(view == newGameView);
	}

	void ShowNewGame()
	{
		if (difficultyText != null) difficultyText.text = Translator.GetText(difficultyHashTags[difficulty]);
		if (targetsTick != null) targetsTick.SetActive(targets);
	}

	void StartGame()
	{
		FromOptionsMenu = false;
		Application.LoadLevel(nextLevel);
	}

	public virtual void LoadItem(int slot)
	{
		if (SaveLoadData.SlotStatus[slot])
		{
			SaveLoadData.currentSaveSlot = slot;
			SaveLoadData.FetchCurrentData();
			StartGame();
		}
		else
		{
			targetSlot = slot;
			difficulty = 1;
			targets = false;
			ShowNewGame();
			ShowView(newGameView);
		}
	}

	public virtual void DeleteItem(int slot)
	{
		if (!SaveLoadData.SlotStatus[slot])
			return;
		targetSlot = slot;
		ShowView(deleteView);
	}

	/// <summary>
	/// Deleting the save that was in play leaves nothing to go back to.
	/// </summary>
	public virtual void DeleteYes()
	{
		SaveLoadData.ClearSaveSlot(targetSlot);
		if (targetSlot == previousSaveSlot)
			FromOptionsMenu = false;
		ShowSlots();
		ShowView(mainView);
	}

	public virtual void DeleteNo()
	{
		ShowView(mainView);
	}

	public virtual void DifficultyLeft()
	{
		difficulty = (difficulty + 2) % 3;
		ShowNewGame();
	}

	public virtual void DifficultyRight()
	{
		difficulty = (difficulty + 1) % 3;
		ShowNewGame();
	}

	public virtual void TargetBtn()
	{
		targets = !targets;
		ShowNewGame();
	}

	public virtual void CancelNew()
	{
		ShowView(mainView);
	}

	/// <summary>
	/// Starts a new game in the chosen slot. The PC has no menu tutorial, so it counts as done (-1).
	/// </summary>
	public virtual void OkNew()
	{
		SaveLoadData.currentSaveSlot = targetSlot;
		SaveLoadData.currentSaveData = new SaveAccount();
		SaveLoadData.currentSaveData.Difficulty = difficulty;
		SaveLoadData.currentSaveData.Targets = targets;
		SaveLoadData.currentSaveData.TutorialProgress = -1;
		SaveLoadData.SaveCurrentData();
		StartGame();
	}

	public virtual void BackBtn()
	{
		if (!FromOptionsMenu)
			return;
		FromOptionsMenu = false;
		SaveLoadData.currentSaveSlot = previousSaveSlot;
		SaveLoadData.FetchCurrentData();
		Application.LoadLevel(optionsLevel);
	}
}
