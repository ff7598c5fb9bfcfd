/*
 * In Awake, lets the screen never sleep, or follow the device's system setting.
 */
using UnityEngine;

public class SetSleepTimeOut : MonoBehaviour {

	public bool neverSleep = true;
	
	// Use this for initialization
	void Awake () 
	{
		if (neverSleep)
		{
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
		else
		{
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}
	}
}
