/*
 * Component on each spawned save-slot row. SaveManagerHandle sets its slot index and
 * back-reference. The row's load and delete actions then forward that index to the handle. With no
 * handle assigned, both presses do nothing.
 */
using System;
using UnityEngine;
[Serializable]
public class SaveSlotItem : MonoBehaviour
{
	public TextMesh slotNameText;
	public GameObject deleteButton;
	public SaveManagerHandle saveManagerHandle;
	public int thisSlotIndex;
	public SaveSlotItem()
	{
		thisSlotIndex = -1;
	}
	public virtual void DeleteSlot()
	{
		if (saveManagerHandle != null)
		{
			saveManagerHandle.RequestSlotDelete(thisSlotIndex);
		}
	}
	public virtual void LoadSlot()
	{
		if (saveManagerHandle != null)
		{
			saveManagerHandle.LoadSlot(thisSlotIndex);
		}
	}
	public virtual void Main()
	{
	}
}
