using UnityEngine;

[System.Serializable]
public class MobileClearButtonSelectionAction : BaseAction{
	
	public MobileClearButtonSelectionAction(){
	}

	/// <summary>
	/// Unlike the selection action, this clears every button, including any on this object.
	/// </summary>
	public override void OnAction(){
		// Clear any selected actionds
		ClearOtherSelected();
	}
	
	private void ClearOtherSelected(){
		// This function searches for all selected button actions, and calls clear selection on each of them
		// (but only this type, not all base actions):
		MobileButtonSelectedAction[] buttons = FindObjectsOfType(typeof(MobileButtonSelectedAction)) as MobileButtonSelectedAction[];
		
		for(int b = 0; b < buttons.Length; b += 1){
			// Then clear the selection:
			buttons[b].ClearSelection();
		}
	}
}
