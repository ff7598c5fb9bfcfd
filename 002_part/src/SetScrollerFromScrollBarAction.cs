/*
 * Passes the slider's value, cast to float, to the scroller as a percent on y, or on x when
 * setScrollInY is false. It runs only when both are set.
 */
using UnityEngine;

[System.Serializable]
public class SetScrollerFromScrollBarAction : BaseAction
{
    public SliderActionCaller scrollBar;
    public bool setScrollInY = true;
    public ScrollerActionCaller tagetScroller;

	public override void OnAction()
	{
	    if(scrollBar != null && tagetScroller != null)
	    tagetScroller.SetScrollPositionFromPercent((float)scrollBar.GetSliderValue() , setScrollInY);
	}


   
   
}
