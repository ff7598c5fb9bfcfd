/*
 * Keeps this object alive across scene loads, and marks it again each time the component is
 * enabled.
 */
using System;
using UnityEngine;

[Serializable()]
public class DontDestroyOnLoad : MonoBehaviour {
	public void OnEnable () {
		DontDestroyOnLoad( gameObject );
	}
}
