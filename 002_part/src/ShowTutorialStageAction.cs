using UnityEngine;

[System.Serializable]
// This action shows the successive tutorial stage based upon the current player data:
public class ShowTutorialStageAction : BaseAction {
	
	public MobileMenuTutorialManager tutorialManager = null;
	
	// This string holds the current menu page that this action is running on.
	// It is used to keep the the splash screen tutorial stage until the splash screen is skipped.
	public string currentMenuPage = string.Empty;
	
	public override void Start (){
		if(tutorialManager == null){
			// Get the menu manager:
			tutorialManager = FindObjectOfType(typeof(MobileMenuTutorialManager)) as MobileMenuTutorialManager;
		}
	}
	
	public override void OnAction(){
		if(tutorialManager == null){
			// Get the menu manager:
			tutorialManager = FindObjectOfType(typeof(MobileMenuTutorialManager)) as MobileMenuTutorialManager;
		}
		
		if(tutorialManager != null){
			// This runs on every trigger. Each successful call advances and saves the progress.
			tutorialManager.ShowTutorialBasedOnSaveData(currentMenuPage);
		}
	}
}
