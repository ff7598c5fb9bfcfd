/*
 * Forwards the action to the assigned diary menu's DiaryContinue; without one, it does nothing.
 */
using UnityEngine;

[System.Serializable]
public class MobileDiaryContinueAction : BaseAction{
	public DiaryMenuHandle diaryMenu = null;

	public MobileDiaryContinueAction(){
	}
	
	public override void OnAction(){
		if(diaryMenu != null){
			diaryMenu.DiaryContinue();
		}
	}
}
