using UnityEngine;

/// <summary>
/// The PC main menu's first page (MainMenu state 0), behind SubMenuAction. Flight school, options
/// and quit go through the MainMenu beside it.
/// </summary>
[System.Serializable]
public class SubMenu : MonoBehaviour
{
	public MainMenu mainMenu;
	// The squadron roster's scene, where the campaign goes on.
	public string continueLevel = string.Empty;
	public string memorialLevel = string.Empty;

	/// <summary>
	/// Goes on with the campaign once the pilot played has joined a squadron.
	/// </summary>
	public virtual void ContinueButton()
	{
		if (SaveLoadData.currentSaveData.Roster.Count > 0 && GlobalVars.PlayerSellected < SaveLoadData.currentSaveData.characters.Count)
			Application.LoadLevel(continueLevel);
	}

	public virtual void Memorial()
	{
		Application.LoadLevel(memorialLevel);
	}

	public virtual void FlightSchool()
	{
		mainMenu.MenuState = 1;
	}

	public virtual void Options()
	{
		mainMenu.OptionsHit();
	}

	public virtual void Quit()
	{
		mainMenu.QuitButtonFunk();
	}
}
