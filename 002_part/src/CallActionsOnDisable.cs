using UnityEngine;

[System.Serializable]
public class CallActionsOnDisable : MonoBehaviour {
	public BaseAction[] actions;

	public CallActionsOnDisable()
	{
		this.actions = (new BaseAction[0]);
	}

	/// <summary>
	/// Runs each assigned action in array order whenever this component is disabled. Null entries
	/// are skipped.
	/// </summary>
	public virtual void OnDisable()
	{
		BaseAction ua;
		 int actionIndex = 0;
		BaseAction[] actionList = this.actions;
		int actionCount = ((System.Array)actionList).Length;
		while (actionIndex < actionCount)
		{
			ua=actionList[actionIndex];
			if (ua != null)
			{
				ua.OnAction();
			}
			actionIndex++;
		}
	}
}
