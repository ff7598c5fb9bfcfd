using UnityEngine;
using System;

[System.Serializable]
public class BaseAction : MonoBehaviour
{
	//base class for actions in the UI system.
	public bool currentlyOn = false;
	
	public bool cancelled = false;
	
	/// <summary>
	/// Subclasses must override this; the base only logs a warning.
	/// </summary>
	virtual public void OnAction()
	{
		Debug.Log("DONT CALL THIS BASE ACTION!!!");
	}

	// Unity messages that subclasses override.
	public virtual void Start() { }
	public virtual void OnEnable() { }
	public virtual void Update() { }
	public virtual void OnDisable() { }
	public virtual void OnApplicationFocus(bool focus) { }
}
