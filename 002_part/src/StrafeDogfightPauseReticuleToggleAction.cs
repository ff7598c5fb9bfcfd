/*
 * Button action that asks each non-null enemy in StrifeEnemyManager.currentEnemies to set up its
 * reticules again.
 */
using UnityEngine;
using System;

[System.Serializable]
public class StrafeDogfightPauseReticuleToggleAction : BaseAction
{
	public StrafeDogfightPauseReticuleToggleAction() : base()
	{
	}
	
	override public void OnAction()		
	{		
		foreach (BaseEnemy enemy in StrifeEnemyManager.currentEnemies)
		{
			if (enemy != null)
			{
				enemy.SetUpReticules();
			}
		}
	}
}
