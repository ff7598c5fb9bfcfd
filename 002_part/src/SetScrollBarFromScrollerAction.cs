/*
 * Copies the scroller's percent on one axis into the slider, inverted. A y percent of 0.25 sets
 * the slider to 0.75. It runs only when both references are set.
 */
using UnityEngine;

[System.Serializable]
public class SetScrollBarFromScrollerAction : BaseAction
{
    public ScrollerActionCaller scoller;
    public bool getScrollInY = true;
    public SliderActionCaller tagetScrollBar;

	public override void OnAction()
	{
	    if(scoller != null && tagetScrollBar != null)
	    {
	        if(getScrollInY)
	        tagetScrollBar.SetSliderValue(1 - scoller.currentScrollPercent.y);
	        else
	        tagetScrollBar.SetSliderValue(1 - scoller.currentScrollPercent.x);
	    }
	}


   
   
}
