/*
 * Button action that sets the tutorial first-load PlayerPrefs flag to 1 and then asks its row to
 * load its slot.
 */
using System;
using UnityEngine;
[Serializable]
public class MobileSetlectSaveSlotAction : BaseAction
{
	public SaveSlotItem thisSlotItem;
	public MobileSetlectSaveSlotAction()
	{
	}
	public override void OnAction()
	{
		PlayerPrefs.SetInt(MobileTutorialFirstLoadFlag.playerPrefString, 1);
		if (thisSlotItem != null)
		{
			thisSlotItem.LoadSlot();
		}
	}
}
