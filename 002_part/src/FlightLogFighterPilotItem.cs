/*
 * Groups four text meshes for a pilot row and lets callers force a position update on every
 * MoveToScreen in this object and its children.
 */
using UnityEngine;

[System.Serializable]
public class FlightLogFighterPilotItem : MonoBehaviour {
	
	public TextMesh nameText = null;
	public TextMesh killsText = null;
	public TextMesh statusText = null;
	public TextMesh balloonsText = null;
	
	public virtual void TriggerLocationUpdate ()
	{
		MoveToScreen[] moveScripts = gameObject.GetComponentsInChildren<MoveToScreen>();
		
		foreach (MoveToScreen moveScript in moveScripts)
		{
			moveScript.ForceUpdatePoss();
		}
	}
}
