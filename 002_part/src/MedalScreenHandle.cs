/*
 * Medal screen that starts the medal-hand animation on open. It also points the shared done button
 * at DonePressed, which picks the next menu.
 */
using System;
using UnityEngine;

[Serializable]
public class MedalScreenHandle : MobileMenuHandle {
	
	public MedalHandHandler medalManager;
	public NewspaperMenuHandle newspaperHandle;
	public Top10Handle topTenHandle;
	public MobileMenuManager menuManager;
	public string rosterMenuName;
	public string newspaperName;
	public string topTenName;
	public DelegateCallerAction buttonFunctionCaller;

	public MedalScreenHandle() {
		this.rosterMenuName = string.Empty;
		this.newspaperName = string.Empty;
		this.topTenName = string.Empty;
	}

	public override void StartMenu()
	{
		base.StartMenu();
		if (this.buttonFunctionCaller != null) {
			// Assigned on each open, replacing whatever delegate another menu left on the shared
			// caller.
			this.buttonFunctionCaller.functionToCall = new MenuCallable(this.DonePressed);
		}
		if (this.medalManager != null) {
			// SetupHand puts the state back to WAITING, so SetStartMovement must follow it for the
			// hand to move.
			this.medalManager.SetupHand();
			this.medalManager.SetStartMovement();
		}
	}

	public override void EndMenu()
	{
		base.EndMenu();
	}

	/// <summary>
	/// Top-10 takes priority, then the newspaper when one is due, otherwise the roster.
	/// </summary>
	public override void DonePressed()
	{
		// Without a menu manager the press does nothing.
		if (this.menuManager != null) {
			// ShouldShowTop10 returns -1 when no top-10 screen applies for MissionUpto.
			if (this.topTenHandle != null && this.topTenHandle.ShouldShowTop10(SaveLoadData.currentSaveData.MissionUpto) != -1) {
				this.menuManager.ChangeMenu(this.topTenName);
			} else if (this.newspaperHandle != null && this.newspaperHandle.GetIfNewspaperNext(SaveLoadData.currentSaveData.MissionUpto)) {
				this.menuManager.ChangeMenu(this.newspaperName);
			} else {
				this.menuManager.ChangeMenu(this.rosterMenuName);
			}
		}
	}

}
