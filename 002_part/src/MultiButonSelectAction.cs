/*
 * A button action that, when fired, asks its MultiButtonSelectManager to select thisIndex; the
 * manager then calls SetSelected on every button, which fires the selected or deselected texture
 * switch.
 */
using System;

[Serializable]
public class MultiButonSelectAction : BaseAction
{
    public MultiButtonSelectManager selectManager;
    public int thisIndex;
    public SwitchTexureAction selectedSwitch;
    public SwitchTexureAction deselectedSwitch;

    public override void OnAction()
    {
        if (selectManager != null)
            selectManager.SetSelected(thisIndex);
    }

    public virtual void SetSelected(bool selected)
    {
        if (selectedSwitch != null && deselectedSwitch != null)
            if (selected)
                selectedSwitch.OnAction();
            else
                deselectedSwitch.OnAction();
    }
}
