/*
 * Action whose OnAction override has an empty body, so invoking it does nothing.
 */
using UnityEngine;

[System.Serializable]
public class MobileJoinSquadrenAction : BaseAction 
{
	public override void  OnAction()
	{
	}
}
