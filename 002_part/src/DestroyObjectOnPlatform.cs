/*
 * On enable, destroys the target when GlobalVars reports the chosen build device, which defaults
 * to PC.
 */
using System;
using UnityEngine;

[Serializable()]
public class DestroyObjectOnPlatform : MonoBehaviour {
	public GameObject target;
	public buildDevices destroyOn = buildDevices.PC;
	public void OnEnable () {
		if( target != null && GlobalVars.BuildDevice() == destroyOn ) Destroy( target );
	}
}
