/*
 * A two-state button. Each press flips toggledOn, reports the new value to the optional Boo
 * callable, then fires selectedSwitch when on or deselectedSwitch when off. SetToggle sets the
 * state and texture without calling the callback.
 */
using UnityEngine;

[System.Serializable]
public class ToggleButtonAction : BaseAction
{
    bool toggledOn = false;
    
    public SwitchTexureAction selectedSwitch;
    public SwitchTexureAction deselectedSwitch;

    public Boo.Lang.ICallable toggledCallBack;

    public override void OnAction()
    {
        toggledOn = !toggledOn;
        
        if(toggledCallBack != null)
        {
            // The callable receives a one-element argument array holding the new state.
            toggledCallBack.Call(new object[] { toggledOn });
        }
        
        SetSelected();

    }
	
	public virtual void SetToggle(bool selected)
	{
		toggledOn = selected;
		
		SetSelected();
	}
	
	public virtual bool GetToggle()
	{
		return toggledOn;
	}
    
    private void SetSelected()
    {
        // Both switches must be set. If one is missing, neither state changes the texture.
        if(selectedSwitch != null && deselectedSwitch != null)
        {
            if(toggledOn)
            {
                selectedSwitch.OnAction();
            }
            else
            {
                deselectedSwitch.OnAction();
            }
        }
    }
}
