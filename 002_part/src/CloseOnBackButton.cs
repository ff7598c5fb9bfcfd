/*
 * Quits the application on the frame Escape is pressed, which is Unity's Android back key.
 */
using System;
using UnityEngine;

[Serializable()]
public class CloseOnBackButton : MonoBehaviour {
	public void Update () {
    	if( Input.GetKeyDown( KeyCode.Escape ) ) Application.Quit();
	}
}
