/*
 * Passes SwitchScene, which loads newSceneName, to the menu manager's StartCallBackFade instead of
 * loading the scene directly.
 */
using UnityEngine;

[System.Serializable]
public class MobileMenuChangeSceneAction : BaseAction{
	public MobileMenuManager menuManger = null;
	public string newSceneName = string.Empty;
	
	public override void OnAction (){
		menuManger.StartCallBackFade(new MenuCallable(SwitchScene));
	}
	
	private void SwitchScene(){
		Application.LoadLevel(newSceneName);
	}
}
