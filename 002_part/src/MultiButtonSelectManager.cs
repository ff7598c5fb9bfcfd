/*
 * Keeps one selected index across a set of buttons, applying the inspector value at Start and
 * telling each button whether it is selected.
 */
using System;
using UnityEngine;

[Serializable]
public class MultiButtonSelectManager : MonoBehaviour
{
    public int currentSelected;
    public MultiButonSelectAction[] buttons;

    public MultiButtonSelectManager()
    {
        buttons = new MultiButonSelectAction[0];
    }

    public virtual void Start()
    {
        SetSelected(currentSelected);
    }

    public virtual void SetSelected(int index)
    {
        currentSelected = index;
        var i = 0;
        while (i < buttons.Length)
        {
            if (buttons[i] != null)
                if (buttons[i].thisIndex == index)
                    buttons[i].SetSelected(true);
                else
                    buttons[i].SetSelected(false);
            i++;
        }
    }
}
