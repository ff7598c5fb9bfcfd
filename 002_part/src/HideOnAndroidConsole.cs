/*
 * On enable, deactivates this object and its children when GlobalVars flags an Android console.
 */
using System;
using UnityEngine;

[Serializable()]
public class HideOnAndroidConsole : MonoBehaviour {
	public void OnEnable () {
		if( GlobalVars.isAndroidConsole ) gameObject.SetActiveRecursively( false );
	}
}
