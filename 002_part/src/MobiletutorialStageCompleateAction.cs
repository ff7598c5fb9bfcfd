using UnityEngine;

[System.Serializable]
// This action ends the current tutorial stage based upon the current player data:
public class MobiletutorialStageCompleateAction : BaseAction {
	
	public MobileMenuTutorialManager mobileTutorialManager = null;
	
	// The int index of the stage to be compleated. Set to -1 to detect anything:
	public int targetStage = -1;
	
	public override void Start (){
		if(mobileTutorialManager == null){ 
			mobileTutorialManager = FindObjectOfType(typeof(MobileMenuTutorialManager)) as MobileMenuTutorialManager;
		}
	}

	public override void OnAction (){
		if(mobileTutorialManager == null){ 
			mobileTutorialManager = FindObjectOfType(typeof(MobileMenuTutorialManager)) as MobileMenuTutorialManager;
		}
		
		if(mobileTutorialManager != null){
			// First, check that the tutorial item is active
			if(mobileTutorialManager.gameObject.active){
				// Then check the target stage, and only end that stage if the progress maches up:
				if(targetStage == -1 || targetStage == SaveLoadData.currentSaveData.TutorialProgress){
					mobileTutorialManager.EndCurrentStage();
				}
			}
		}
	}
}
