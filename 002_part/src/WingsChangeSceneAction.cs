using UnityEngine;

[System.Serializable]
public class WingsChangeSceneAction : BaseAction
{
	public string sceneName = string.Empty;
	
	public override void OnAction()
	{
		// sceneName must match a scene known to Loading.
		Loading.LoadLevel(sceneName);
	}
	
}
