/*
 * Save-slot menu screen. StartMenu rebuilds one row per slot from SaveLoadData, binds the yes/no
 * dialogs and difficulty arrows to private methods, and resets the new-game options. Rows call
 * back through SaveSlotItem. LoadSlot either opens a used slot and goes to flightSchoolMenu, or
 * opens the new-game view. RequestSlotDelete opens the delete confirmation. currentTartgetSlot
 * carries the chosen slot from that request to the confirm handler. The three view roots are
 * toggled so that only one of main, delete-confirm and new-game shows at a time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class SaveManagerHandle : MobileMenuHandle
{
	public MobileMenuManager menuManager;
	public string flightSchoolMenu;
	public Transform saveSlotListRoot;
	public GameObject saveSlotItemPrefab;
	public float saveSlotHeight;
	public MobileYesNoCallBack deleteYesNoCallBack;
	public MobileYesNoCallBack newGameYesNoCallBack;
	public GameObject mainViewRoot;
	public GameObject confirmDeleteRoot;
	public GameObject newGameRoot;
	public GameObject targetsEnabledTick;
	public TextMesh difficultyText;
	public string easyHashTag;
	public string mediumHashTag;
	public string hardHashTag;
	/// <summary>
	/// Stays within 0..2 while the arrows cycle it. It is reset to 1 on each start and copied into
	/// new save data.
	/// </summary>
	private int currentDifficulty;
	public DelegateCallerAction harderCallback;
	public DelegateCallerAction easierCallback;
	public ScrollerActionCaller sliderManager;
	private List<GameObject> currentSaveSlots;
	/// <summary>
	/// Starts at -1. It is set by RequestSlotDelete or by LoadSlot on an empty slot, and read by
	/// the confirm handlers.
	/// </summary>
	private int currentTartgetSlot;
	/// <summary>
	/// True when no listed slot holds a save. It hides the back button.
	/// </summary>
	private bool allSlotsEmpty;
	public GameObject backButton;
	public SaveManagerHandle()
	{
		flightSchoolMenu = "Flight School";
		saveSlotHeight = 100f;
		easyHashTag = string.Empty;
		mediumHashTag = string.Empty;
		hardHashTag = string.Empty;
		currentDifficulty = 1;
		currentSaveSlots = new List<GameObject>();
		currentTartgetSlot = -1;
		allSlotsEmpty = true;
	}
	public override void StartMenu()
	{
		base.StartMenu();
		// Showing the main view first closes any dialog left open from an earlier visit. Clearing
		// the old rows before repopulating keeps them from doubling.
		ShowMainView();
		ClearCurrentSaveSlotlist();
		PopulateCurrentSaveSlots();
		if (deleteYesNoCallBack != null)
		{
			deleteYesNoCallBack.yesCallBack = new MenuCallable(this.ConfirmSaveDelete);
			deleteYesNoCallBack.noCallBack = new MenuCallable(this.CancelSaveDelete);
		}
		if (newGameYesNoCallBack != null)
		{
			newGameYesNoCallBack.yesCallBack = new MenuCallable(this.ConfirmNewGame);
			newGameYesNoCallBack.noCallBack = new MenuCallable(this.CancelNewGame);
		}
		if (harderCallback != null)
		{
			harderCallback.functionToCall = new MenuCallable(this.IncreaseDifficulty);
		}
		if (easierCallback != null)
		{
			easierCallback.functionToCall = new MenuCallable(this.DecreaseDifficulty);
		}
		// Each visit resets new-game options to difficulty 1 with targets off, whatever was picked
		// before.
		currentDifficulty = 1;
		if (targetsEnabledTick != null)
		{
			targetsEnabledTick.SetActive(false);
		}
		SetDifficultyText();
	}
	public override void EndMenu()
	{
		base.EndMenu();
		ClearCurrentSaveSlotlist();
	}
	/// <summary>
	/// Destroys every row this menu spawned, then recomputes the scroller's bounds and sets its
	/// position to 1. EndMenu uses this so no rows remain while the screen is hidden.
	/// </summary>
	private void ClearCurrentSaveSlotlist()
	{
		foreach (GameObject slotObject in currentSaveSlots)
		{
			if (slotObject != null)
			{
				UnityEngine.Object.Destroy(slotObject);
			}
		}
		currentSaveSlots.Clear();
		if (sliderManager != null)
		{
			sliderManager.CalculateVisualBounds();
			sliderManager.SetScrollPositionFromPercent(1f, true);
		}
	}
	/// <summary>
	/// Needs both the list root and the prefab. Rows stack downward from y 0, saveSlotHeight apart;
	/// with a height of 100 the third row sits at -200. Row i pairs slotNames[i] with
	/// SlotStatus[i]. An unused slot shows the translated new-game label and hides its delete
	/// button.
	/// </summary>
	private void PopulateCurrentSaveSlots()
	{
		if (!(saveSlotListRoot == null) && !(saveSlotItemPrefab == null))
		{
			SaveLoadData.SetSaveFolder();
			string[] slotNames = SaveLoadData.CheckForUsedSlot();
			float slotY = 0f;
			allSlotsEmpty = true;
			for (int i = 0; i < slotNames.Length; i++)
			{
				GameObject slotObject = UnityEngine.Object.Instantiate(saveSlotItemPrefab) as GameObject;
				if (!(slotObject == null))
				{
					slotObject.transform.parent = saveSlotListRoot;
					slotObject.transform.localPosition = new Vector3(0f, slotY, 0f);
					slotY -= saveSlotHeight;
					SaveSlotItem saveSlotItem = slotObject.GetComponent<SaveSlotItem>();
					if (saveSlotItem != null && saveSlotItem.slotNameText != null)
					{
						if (!SaveLoadData.SlotStatus[i])
						{
							saveSlotItem.slotNameText.text = Translator.GetText("#NewGame");
						}
						else
						{
							saveSlotItem.slotNameText.text = slotNames[i];
							allSlotsEmpty = false;
						}
					}
					if (saveSlotItem.deleteButton)
					{
						saveSlotItem.deleteButton.SetActive(SaveLoadData.SlotStatus[i]);
					}
					// These back-references let the row's button actions call LoadSlot and
					// RequestSlotDelete with its index.
					saveSlotItem.saveManagerHandle = this;
					saveSlotItem.thisSlotIndex = i;
					currentSaveSlots.Add(slotObject);
				}
			}
			if (sliderManager != null)
			{
				// Bounds are recomputed after all rows exist, so the scroller covers the new list.
				sliderManager.CalculateVisualBounds();
				sliderManager.SetScrollPositionFromPercent(1f, true);
			}
			if (backButton != null)
			{
				backButton.SetActive(!allSlotsEmpty);
			}
		}
	}
	/// <summary>
	/// Out-of-range indices, including the default -1, are ignored. A used slot becomes
	/// currentSaveSlot and its data is fetched before the menu switch. An empty slot is remembered
	/// and the new-game view opens.
	/// </summary>
	public virtual void LoadSlot(int slotIndex)
	{
		if (slotIndex >= 0 && slotIndex < SaveLoadData.SlotStatus.Length)
		{
			Debug.Log(SaveLoadData.SlotStatus[slotIndex]);
			if (SaveLoadData.SlotStatus[slotIndex])
			{
				SaveLoadData.currentSaveSlot = slotIndex;
				SaveLoadData.FetchCurrentData();
				if (menuManager != null)
				{
					menuManager.ChangeMenu(flightSchoolMenu);
				}
			}
			else
			{
				currentTartgetSlot = slotIndex;
				ShowNewGameView();
			}
		}
	}
	/// <summary>
	/// Clears the slot's data and then rebuilds the rows, so labels, delete buttons and the back
	/// button reflect the change.
	/// </summary>
	public virtual void DeleteSlot(int slotIndex)
	{
		SaveLoadData.ClearSaveSlot(slotIndex);
		ClearCurrentSaveSlotlist();
		PopulateCurrentSaveSlots();
	}
	public virtual void RequestSlotDelete(int slotIndex)
	{
		currentTartgetSlot = slotIndex;
		ShowDeleteConfirmView();
	}
	/// <summary>
	/// Builds a fresh SaveAccount for the remembered slot. It takes the chosen difficulty, sets
	/// targets from whether the tick is active in the hierarchy, and sets TutorialProgress to 0 so
	/// the tutorial shows. It then fetches and saves. The explicit EnableMobileTutorial call still
	/// runs if ChangeMenu refuses during a transition.
	/// </summary>
	private void ConfirmNewGame()
	{
		SaveLoadData.currentSaveSlot = currentTartgetSlot;
		SaveLoadData.currentSaveData = new SaveAccount();
		SaveLoadData.currentSaveData.Difficulty = currentDifficulty;
		if (targetsEnabledTick != null)
		{
			SaveLoadData.currentSaveData.Targets = targetsEnabledTick.activeInHierarchy;
		}
		SaveLoadData.currentSaveData.TutorialProgress = 0;
		SaveLoadData.FetchCurrentData();
		SaveLoadData.SaveCurrentData();
		if (menuManager != null)
		{
			menuManager.ChangeMenu(flightSchoolMenu);
			menuManager.EnableMobileTutorial();
		}
	}
	private void CancelNewGame()
	{
		ShowMainView();
	}
	/// <summary>
	/// Deleting uses the slot remembered by RequestSlotDelete.
	/// </summary>
	private void ConfirmSaveDelete()
	{
		ShowMainView();
		DeleteSlot(currentTartgetSlot);
	}
	private void CancelSaveDelete()
	{
		ShowMainView();
	}
	/// <summary>
	/// When all three roots are assigned, each Show method leaves exactly one of them active.
	/// </summary>
	private void ShowMainView()
	{
		if (mainViewRoot != null)
		{
			mainViewRoot.SetActive(true);
		}
		if (confirmDeleteRoot != null)
		{
			confirmDeleteRoot.SetActive(false);
		}
		if (newGameRoot != null)
		{
			newGameRoot.SetActive(false);
		}
	}
	private void ShowDeleteConfirmView()
	{
		if (mainViewRoot != null)
		{
			mainViewRoot.SetActive(false);
		}
		if (confirmDeleteRoot != null)
		{
			confirmDeleteRoot.SetActive(true);
		}
		if (newGameRoot != null)
		{
			newGameRoot.SetActive(false);
		}
	}
	private void ShowNewGameView()
	{
		if (mainViewRoot != null)
		{
			mainViewRoot.SetActive(false);
		}
		if (confirmDeleteRoot != null)
		{
			confirmDeleteRoot.SetActive(false);
		}
		if (newGameRoot != null)
		{
			newGameRoot.SetActive(true);
		}
	}
	/// <summary>
	/// Cycles forward: 0 to 1, 1 to 2, 2 to 0.
	/// </summary>
	private void IncreaseDifficulty()
	{
		currentDifficulty++;
		if (currentDifficulty >= 3)
		{
			currentDifficulty = 0;
		}
		SetDifficultyText();
	}
	/// <summary>
	/// Cycles backward: 2 to 1, 1 to 0, 0 to 2.
	/// </summary>
	private void DecreaseDifficulty()
	{
		currentDifficulty--;
		if (currentDifficulty < 0)
		{
			currentDifficulty = 2;
		}
		SetDifficultyText();
	}
	/// <summary>
	/// Maps 0, 1 and 2 to the translated easy, medium and hard labels. Any other value shows a
	/// fixed fallback string.
	/// </summary>
	private void SetDifficultyText()
	{
		if (difficultyText != null)
		{
			switch (currentDifficulty)
			{
			case 0:
				difficultyText.text = Translator.GetText(easyHashTag);
				break;
			case 1:
				difficultyText.text = Translator.GetText(mediumHashTag);
				break;
			case 2:
				difficultyText.text = Translator.GetText(hardHashTag);
				break;
			default:
				difficultyText.text = "Out of range";
				break;
			}
		}
	}
}
