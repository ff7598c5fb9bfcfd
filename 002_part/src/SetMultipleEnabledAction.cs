/*
 * Applies the same on or off rule to every GameObject in the array and skips null entries. When
 * toggling, each object flips separately, so mixed states stay mixed.
 */
using UnityEngine;

[System.Serializable]
public class SetMultipleEnabledAction : BaseAction
{
    public GameObject[] target;
	
    public bool toggleEnabled = false;
    public bool setToEnable = false;
	
	public override void OnAction()
	{
		for(int i = 0; i < target.Length; i++)
		{
			if(target[i] != null)
			{
				if(toggleEnabled)
					target[i].SetActive(!target[i].activeSelf);
				else
					target[i].SetActive(setToEnable);
			}
		}
	}
}
