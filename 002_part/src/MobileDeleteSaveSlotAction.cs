/*
 * Button action that asks its save-slot row to start a delete request, and does nothing when no
 * row is assigned.
 */
using System;
[Serializable]
public class MobileDeleteSaveSlotAction : BaseAction
{
	public SaveSlotItem thisSlotItem;
	public MobileDeleteSaveSlotAction()
	{
	}
	public override void OnAction()
	{
		if (thisSlotItem != null)
		{
			thisSlotItem.DeleteSlot();
		}
	}
}
