/*
 * Button action that logs a console line, then plays or skips the extra missions through static
 * ZenraviaScenes calls, chosen by ExtraMissionState.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ExtraMissions : BaseAction
{
	public ZenraviaScenes MenuTarg;
	public PlayExtraMissions ExtraMissionState;

	public enum PlayExtraMissions
	{
		Yes,
		No,
	}

	public ExtraMissions() : base()
	{
	}
	
	override public void OnAction()
	{
		print("DOWN");
		if (ExtraMissionState == PlayExtraMissions.Yes)
			ZenraviaScenes.PlayExtraMissions();
		if (ExtraMissionState == PlayExtraMissions.No)
			ZenraviaScenes.SkipExtraMissions();
	}	
	
}
