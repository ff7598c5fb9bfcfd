/*
 * Removes its own GameObject on PC builds or when on-screen input is off. Otherwise it shows the
 * joystick object except in Tilt control mode.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileTouchInputManager : MonoBehaviour
{
	public bool onScreenInputEnabled;
	public GameObject joystickObject;
	
	public virtual void OnEnable()
	{
		if ((GlobalVars.BuildDevice() == buildDevices.PC))
		{
			// Destroy takes effect at the end of the frame, so the lines below still run.
			UnityEngine.Object.Destroy(gameObject);
		}
		BindingTest.onScreenControls = onScreenInputEnabled;
		if (!onScreenInputEnabled)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
	public virtual void Update()
	{
		if ((joystickObject == null))
		{
			return;
		}
		if ((saveLoadSettings.currentSettingsData.mobileControllMode == SettingsData.MobileControllType.Tilt))
		{
			if (joystickObject.active)
			{
				joystickObject.SetActive(false);
			}
		}
		else
		{
			if (!joystickObject.active)
			{
				joystickObject.SetActive(true);
			}
		}
	}
}
