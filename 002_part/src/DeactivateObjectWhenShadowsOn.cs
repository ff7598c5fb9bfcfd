/*
 * On enable, deactivates this object when the name of the current quality level exactly matches
 * any listed name.
 */
using System;
using UnityEngine;

[Serializable()]
public class DeactivateObjectWhenShadowsOn : MonoBehaviour {
	public string[] shadowQualitySettings;
	public void OnEnable () {
		string settingName = QualitySettings.names[ QualitySettings.GetQualityLevel() ];
		for( int i = 0; i < shadowQualitySettings.Length; i++ ) if ( shadowQualitySettings[i] == settingName ) gameObject.SetActive( false );
	}
}
