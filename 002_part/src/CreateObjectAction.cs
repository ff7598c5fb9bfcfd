/*
 * Button action that clones a prefab and places it in local space under an optional parent.
 */
using UnityEngine;
using System;

[System.Serializable]
public class CreateObjectAction : BaseAction
{
	public GameObject @object;
	public Vector3 localPosition;
	public Vector3 localRotation;
	public Vector3 localScale;
	public Transform parent ;
	
	public CreateObjectAction() : base()
	{
		localPosition = new Vector3(0,0,0);
		localRotation = new Vector3(0,0,0);
		localScale = new Vector3(0,0,0);
	}
	
	override public void OnAction()		
	{
		if(@object != null)
		{
			// Parenting comes before the local values so they are applied relative to the parent;
			// scale stays at zero unless it is set in the inspector.
			GameObject Clone = Instantiate(@object) as GameObject;
			if(Clone != null)
			{
				if(parent != null)
					Clone.transform.parent = parent;
				
				Clone.transform.localPosition = localPosition;
				Clone.transform.localScale = localScale;
				Clone.transform.localEulerAngles = localRotation;
			}
		}
	}
}
