/*
 * Passes the OkNotBack flag to Top10Pilots.Top10ButtonDown when fired.
 */
using UnityEngine;

[System.Serializable]
public class top10Button : BaseAction
{
    public bool OkNotBack;
    public Top10Pilots menu;

	public override void OnAction()
        {
	    menu.Top10ButtonDown(OkNotBack);
	}


}
