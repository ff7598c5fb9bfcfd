/*
 * Turns one GameObject on or off. With toggleEnabled it flips activeSelf; otherwise it applies
 * setToEnable. A null target is ignored.
 */
using UnityEngine;

[System.Serializable]
public class SetEnabledAction : BaseAction
{
    public GameObject target;
	
    public bool toggleEnabled = false;
    public bool setToEnable = false;
	
	public override void OnAction()
	{
		
		if(target != null)
		{
			if(toggleEnabled)
				target.SetActive(!target.activeSelf);
			else
				target.SetActive(setToEnable);
		}
	}
}
