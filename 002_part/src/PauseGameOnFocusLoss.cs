/*
 * Sets BindingTest.onScreenPause on every focus change or pause event, whatever the passed flag.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseGameOnFocusLoss : MonoBehaviour
{
	public virtual void OnApplicationFocus(bool focusStatus)
	{
		BindingTest.onScreenPause = true;
	}
	
	public virtual void OnApplicationPause(bool pauseStatus)
	{
		BindingTest.onScreenPause = true;
	}
}
