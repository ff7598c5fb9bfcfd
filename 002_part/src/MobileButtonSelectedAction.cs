using UnityEngine;

[System.Serializable]
public class MobileButtonSelectedAction : BaseAction {
	public Renderer targetRenderer = null;
	public Texture selectedTexure = null;
	public Texture deselectedTexure = null; 
	
	public bool selected = false;

	/// <summary>
	/// Selecting one button shows its texture and deselects every other button of this type.
	/// </summary>
	public override void OnAction (){
		// Change the texture
		SetTexture(selectedTexure);
		
		// Clear other selections:
		ClearOtherSelected();
		
		selected = true;
	}
	
	public virtual void ClearSelection (){
		// Set back to deselected
		SetTexture(deselectedTexure);
		selected = false;
	}
	
	private void SetTexture(Texture tex){
		// A null texture leaves the current texture unchanged. Note that material gives a
		// per-renderer instance.
		if(targetRenderer != null && tex != null && targetRenderer.material != null){
			// Set the renderer material texture:
			targetRenderer.material.mainTexture = tex;
		}
	}
	
	private void ClearOtherSelected(){
		// This function searches for all action of this time, and calls clear selection on any that are not this object
		// (but only this type, not all base actions):
		MobileButtonSelectedAction[] buttons = FindObjectsOfType(typeof(MobileButtonSelectedAction)) as MobileButtonSelectedAction[];
		
		// This scans the whole scene on every selection, covering only the active objects returned
		// by FindObjectsOfType.
		for(int b = 0; b < buttons.Length; b += 1){
			// Check that the button is not this one:
			if(buttons[b] != this){
				// Then clear the selection:
				buttons[b].ClearSelection();
			}
		}
	}
}
