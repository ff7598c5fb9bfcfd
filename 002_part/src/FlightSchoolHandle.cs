/*
 * Runs the flight-school pilot menu. On each start it has PilotListManager rebuild the pilot
 * buttons and resets the scroller, clears the tutorial flag, starts this menu's tutorial section
 * and decides whether the add-pilot button shows. Each pilot button calls PilotSelected, and what
 * happens depends on which of the four selecters is currently selected.
 */
using UnityEngine;

[System.Serializable]
public class FlightSchoolHandle : MobileMenuHandle 
{
	public PilotListManager pilotManager;
	public MobileMenuManager mobileMenuManager;
	
	public string mainMenu = string.Empty;
	public string viewPilot = string.Empty;

	public MobileButtonSelectedAction deletePilotSelecter;			// Delete current old selcter
	public MobileButtonSelectedAction viewPilotSelecter;			// View selcter
	public MobileButtonSelectedAction beginTrainingSelecter;		// Train selecter
	public MobileButtonSelectedAction joinSquadrenSelecter;			// Squadron selecter
	public ScrollerActionCaller pilotListScroller;					// Scroller

	public GameObject newPilotButton;								// Button denoting creation of a pilot
	public int maxNoOfPilots = 6;											// Max pilots
	
	public override void  StartMenu ()
	{
		base.StartMenu ();
		
		SetUpPilots();
		
		// Reset each time the menu opens. Only the training branch of PilotSelected sets it back
		// to true.
		DogfightController.TutorialMission = false;
		
		if(mobileMenuManager != null)
			mobileMenuManager.StartTutorialSection(menuName);
		
		UpdateAddPilotButton();
	}

	public override void  EndMenu ()
	{
		// Clearup specifics here
		
		base.EndMenu ();
	}
	
	private void SetUpPilots()
	{
		if (pilotManager != null)
			pilotManager.SetUpPilots ();
		
		if (pilotListScroller != null)
			pilotListScroller.ReSetScroll ();
	}
	
	/// <summary>
	/// pilotID is the button's list position. Nothing happens if any selecter is unset. Selecters
	/// are checked in the order delete, view, train, join, so the first selected one wins.
	/// </summary>
	public virtual void PilotSelected(int pilotID)
	{
		if(deletePilotSelecter == null || viewPilotSelecter == null || beginTrainingSelecter == null || joinSquadrenSelecter == null)
			return;
		
		if(deletePilotSelecter.selected == true)
		{
			CharRec.RemovePilot(pilotID);
			// The buttons are rebuilt at once because each one's pilotIndex is its list position,
			// and removing a pilot shifts the later positions.
			pilotManager.SetUpPilots ();
			
			// Save
			SaveLoadData.SaveCurrentData ();
			
			UpdateAddPilotButton();
			
			Debug.Log("refesh the pilots list.");
		}
		else if(viewPilotSelecter.selected == true)
		{
			GlobalVars.PlayerSellected = pilotID;
			mobileMenuManager.ChangeMenu(viewPilot);
			
			Debug.Log("Go to the view pilot");
		}
		else if(beginTrainingSelecter.selected == true)
		{
			GlobalVars.PlayerSellected = pilotID;
			
			PlayerPrefs.SetString("PlayerSell", pilotID.ToString());
			SaveLoadData.currentSaveData.TutorialsComplete = 0;
			DogfightController.TutorialMission = true;
			
			Loading.LoadLevel("DogfightPrefabTestMobile");
			ZenraviaScenes.TutorialEngaged = true;

			// Save
			SaveLoadData.SaveCurrentData ();

			return;
		}
		else if(joinSquadrenSelecter.selected == true)
		{
			// A pilot joins only when RequestMissDog doesn't return 999. The pilot list also shows
			// no wings for 999.
			if(CharRec.RequestMissDog(pilotID) != 999)
			{
				SquadronRec.CreateNewRoster();
				GlobalVars.PlayerSellected = pilotID;
				mobileMenuManager.ChangeMenu(mainMenu);
			}
		}
	}
	
	/// <summary>
	/// With the default maxNoOfPilots of 6, six pilots hide the button and five show it. If
	/// TutorialProgress isn't -1, the button's state is left as it was.
	/// </summary>
	private void UpdateAddPilotButton()
	{
		if(newPilotButton != null && SaveLoadData.currentSaveData != null)
			if(SaveLoadData.currentSaveData.TutorialProgress == -1)
				newPilotButton.SetActive(SaveLoadData.currentSaveData.characters.Count < maxNoOfPilots);
	}
}
