/*
 * When the component is disabled, calls OnAction on each non-null entry of actions in array order;
 * the constructor starts the array empty.
 */
using UnityEngine;

[System.Serializable]
public class CallActionsOnDisable : MonoBehaviour {
	public BaseAction[] actions;

	public CallActionsOnDisable()
	{
		this.actions = (new BaseAction[0]);
	}

	public virtual void OnDisable()
	{
		BaseAction action;
		 int actionIndex = 0;
		BaseAction[] actionList = this.actions;
		int actionCount = actionList.Length;
		while (actionIndex < actionCount)
		{
			action=actionList[actionIndex];
			if (action != null)
			{
				action.OnAction();
			}
			actionIndex++;
		}
	}
}
