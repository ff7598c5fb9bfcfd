using UnityEngine;

[System.Serializable]
// An action that fires the revert save action on the DeathRevertSaveHandle script:
public class DeathRevertSaveAction : BaseAction{
	// Determines where this is the yes button. The alternative is that it is the no button:
	public bool isYesButton = false;
	
	// THe handle that the action calls:
	public DeathRevertSaveHandle revertSaveHandle = null;
	
	public DeathRevertSaveAction(){
	}
	
	/// <summary>
	/// If no handle is assigned, neither choice does anything, and the menu stays open.
	/// </summary>
	public override void OnAction(){
		// Call the appropriate action:
		if(isYesButton){
			YesAction();
		}else{
			NoAction();
		}
	}
	
	//_________________________________________________
	private void YesAction(){
		// Check for the handle:
		if(revertSaveHandle != null){
			revertSaveHandle.RevertSave();
		}
	}
	
	private void NoAction(){
		// Check for the handle:
		if(revertSaveHandle != null){
			revertSaveHandle.DontRevert();
		}
	}
}
