/*
 * Locks and hides the cursor on start and keeps it in step with pausing. Start flags the level
 * type by scene name. While paused, OnGUI shows and unlocks the cursor and sets
 * CursorCont.MouseState to 2; otherwise it locks, hides and sets 1. OnDestroy restores a free,
 * visible cursor with state 0. In scenes matching neither name, the cursor stays locked until
 * then.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class RestrictAndHideMouse : MonoBehaviour
{
	public GameManager ManagerLink;

	private bool dogfightLevel;
	private bool strafeBombingLevel;

	public RestrictAndHideMouse ()
	{
	}

	public virtual void Start ()
	{
		if (Application.loadedLevelName == "DogfightPrefabTest") {
			dogfightLevel = true;
		}
		
		if (Application.loadedLevelName == "StrafeTest" || Application.loadedLevelName == "Bombing") {
			strafeBombingLevel = true;
		}
		
		
		Screen.lockCursor = true;
		Screen.showCursor = false;
	}

	public virtual void OnGUI ()
	{
		
		if (dogfightLevel) {
			if (DogfightController.Paused) {
				Screen.lockCursor = false;
				Screen.showCursor = true;
				CursorCont.MouseState = 2;
			} else {
				Screen.lockCursor = true;
				Screen.showCursor = false;
				CursorCont.MouseState = 1; 
			}
		}
		if (strafeBombingLevel) {
			
			// ManagerLink must be assigned in the strafing and bombing scenes; the dogfight branch
			// reads a static pause flag instead.
			if (ManagerLink.gameState != GameState.PAUSED) {
				Screen.lockCursor = true;
				Screen.showCursor = false;
				CursorCont.MouseState = 1;
			} else {
				Screen.lockCursor = false;
				Screen.showCursor = true;
				CursorCont.MouseState = 2; 
			}
		}
		
	}

	public virtual void OnDestroy ()
	{
		Screen.showCursor = true;
		Screen.lockCursor = false;
		CursorCont.MouseState = 0; 
	}
}
