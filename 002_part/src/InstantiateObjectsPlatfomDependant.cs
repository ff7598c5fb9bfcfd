/*
 * On enable, instantiates the prefab set for the current build device, skipping an empty slot. It
 * then destroys its own object, so it acts once.
 */
using System;
using UnityEngine;

[Serializable()]
public class InstantiateObjectsPlatfomDependant : MonoBehaviour {
	public GameObject PCObject;
	public GameObject mobileObject;
	public GameObject tabletObject;
	public void OnEnable () {

		switch( GlobalVars.BuildDevice() ) {
			case buildDevices.PC : CreateObject( PCObject ); break;
			case buildDevices.Mobile : CreateObject( mobileObject ); break;
			case buildDevices.Tablet : CreateObject( tabletObject ); break;
		}
		
		Destroy( gameObject );
	}

	private void CreateObject( GameObject prefab ) {
		if( prefab != null ) Instantiate( prefab );
	}
}
