using UnityEngine;

[System.Serializable]
public class MobileChangeToRecentMenuAction : BaseAction{
	public string mainMenuName = string.Empty;
	public string flightSchoolMenuName = string.Empty;
	public MobileMenuManager menuManger = null;
	
	public bool isMobileBackButton = false;
	
	public MobileChangeToRecentMenuAction(){
	}
	
	public override void OnEnable (){
		if(menuManger == null){
			menuManger = FindObjectOfType(typeof(MobileMenuManager)) as MobileMenuManager;
		}
	}
	
	/// <summary>
	/// With isMobileBackButton set, the Android back key (Escape) triggers the same navigation as a
	/// tap.
	/// </summary>
	public override void Update (){
		if(isMobileBackButton){ 
			if(Input.GetKeyDown(KeyCode.Escape)){
				OnAction();
			}
		}
	}
	
	/// <summary>
	/// menuManger must be set. OnEnable finds it, but GetIndexOfName is called without a null
	/// check.
	/// </summary>
	public override void OnAction (){
		// Note, this method will ONLY change menus and not execute side effects, hides, etc
		
		// First, find the indexes of the two menus:
		int mainMenuIndex = menuManger.GetIndexOfName(mainMenuName);
		int flightSchoolIndex = menuManger.GetIndexOfName(flightSchoolMenuName);
		
		// Next, go to the larger index
		if(mainMenuIndex == -1 && flightSchoolIndex == -1){
			// ERROR
			ChangeMenu(mainMenuName);
			} else if(mainMenuIndex > flightSchoolIndex){
				ChangeMenu(mainMenuName);
			}else{
				ChangeMenu(flightSchoolMenuName);
			}
	}
	
	private void ChangeMenu(string menuName){
		// Empty names are ignored.
		if(menuName.Length > 0 && menuManger != null){
			
			menuManger.ChangeMenu(menuName);
		}
	}
}
