using UnityEngine;

[System.Serializable]
// This class inherits from the mobile menu handle class and handles the death menu. It reverts the game back to
// it's previous save state when the player dies, and restarts the game:
public class DeathRevertSaveHandle : MobileMenuHandle{
	// The main menu manager that tells the menu system what to do:
	public MobileMenuManager mobileMenuManager = null;
	// The name of the main menu:
	public string mainMenuName = string.Empty;
	// The renderer for the date text:
	public TextMesh dateText = null;
	
	
	public override void StartMenu(){
		base.StartMenu();
		
		// Update the date:
		if(dateText != null){
			// The question mark finishes the prompt text around the backup date.
			dateText.text = SaveLoadData.GetBackupDate() + "?";
		}
	}
	
	public override void EndMenu(){
		// Run the original end menu:
		base.EndMenu();
	}
	
	// --- Callback Functions ---
	
	public virtual void RevertSave(){
		// Revert the save:
		SaveLoadData.RecoverBackup();
		
		// Change to the main menu:
		if(mobileMenuManager != null){
			mobileMenuManager.ChangeMenu(mainMenuName);
		}
	}

	public virtual void DontRevert(){
		// make sure that the main save file IS saved
		SaveLoadData.SaveCurrentData();
		// Back up the save every fifth mission
		bool needToSaveBackup = false;
		// MissionUpto 0 also passes this check, so it creates a backup too.
		if(SaveLoadData.currentSaveData.MissionUpto % 5 == 0){
			needToSaveBackup = true;
		}

		if(needToSaveBackup){
			// create a backup
			SaveLoadData.CreateBackup();
		}
		
		// Change to the main menu:
		if(mobileMenuManager != null){
			mobileMenuManager.ChangeMenu(mainMenuName);
		}
	}
}
