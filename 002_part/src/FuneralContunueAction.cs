/*
 * Button action for the funeral screen's continue button: it leaves for the revert-save menu when
 * SaveLoadData reports a backup, and otherwise for the main menu.
 */
using System;

[Serializable]
public class FuneralContunueAction : BaseAction {
	
	public string mainMenu;
	
	public string revertSave;

	public MobileMenuManager menuManger;

	public FuneralContunueAction() {
		this.mainMenu = string.Empty;
		this.revertSave = string.Empty;
	}

	/// <summary>
	/// Finds a scene MobileMenuManager when none was assigned in the inspector.
	/// </summary>
	public override void OnEnable()
	{
		if (this.menuManger == null) {
			this.menuManger = UnityEngine.Object.FindObjectOfType<MobileMenuManager>();
		}
	}

	public override void OnAction()
	{
		// An empty mainMenu blocks both targets, including revertSave.
		if (this.mainMenu.Length > 0 && this.mainMenu != null) {
			if (SaveLoadData.IsThereBackup()) {
				this.menuManger.ChangeMenu(this.revertSave);
			} else {
				this.menuManger.ChangeMenu(this.mainMenu);
			}
		}
	}

}
