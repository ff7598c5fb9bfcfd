/*
 * Main menu. It decides whether the continue-game button shows, routes the done button through
 * DonePressed, and clears the tutorial flag for the dogfight.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuHandle : MobileMenuHandle {
	
	public MobileMenuManager menuManager;
	public NewspaperMenuHandle newspaperHandle;
	public Top10Handle topTenHandle;
	public string rosterMenuName;
	public string newspaperName;
	public string topTenName;
	public DelegateCallerAction buttonFunctionCaller;
	public GameObject continueGameButton;

	public MainMenuHandle() {
		this.rosterMenuName = string.Empty;
		this.newspaperName = string.Empty;
		this.topTenName = string.Empty;
	}

	public override void StartMenu()
    {
        base.StartMenu();
        if (continueGameButton != null)
        {
            // Continue is offered only when the save has at least one character and
            // TutorialProgress is -1.
            this.continueGameButton.SetActive(SaveLoadData.currentSaveData.characters.Count > 0 && SaveLoadData.currentSaveData.TutorialProgress == -1);
        }

        if (buttonFunctionCaller != null)
        {
            // Replaces any delegate the shared caller held, so the button acts for this menu while
            // it is open.
            buttonFunctionCaller.functionToCall = new MenuCallable(this.DonePressed);
        }

        // Cleared on every visit to the main menu.
        DogfightController.TutorialMission = false;
    }

    public override void EndMenu()
	{
		base.EndMenu();
	}

	public override void DonePressed()
	{
		// A top-10 screen takes priority when ShouldShowTop10 returns anything but -1. Next comes
		// the newspaper when one is due for MissionUpto. The roster is the fallback.
		if (this.topTenHandle != null && this.topTenHandle.ShouldShowTop10(SaveLoadData.currentSaveData.MissionUpto) != -1) {
			this.menuManager.ChangeMenu(this.topTenName);
		} else if (this.newspaperHandle != null && this.newspaperHandle.GetIfNewspaperNext(SaveLoadData.currentSaveData.MissionUpto)) {
			this.menuManager.ChangeMenu(this.newspaperName);
		} else {
			this.menuManager.ChangeMenu(this.rosterMenuName);
		}
	}

}
