/*
 * Calls ReSetScroll on the assigned scroller when fired, and does nothing without one.
 */
using UnityEngine;


[System.Serializable]
public class RefreshPilotListAction : BaseAction
{
    public ScrollerActionCaller scroller;
    
       
	public override void OnAction()
	{
        if(scroller != null)
        scroller.ReSetScroll();
	}

}
