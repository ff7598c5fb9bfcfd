using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The squadron's losses on the mission just flown and the new arrivals who take their places,
/// one roster row each. Leaving the screen makes the change to the roster and saves it; continue
/// goes on as the flight log would have.
/// </summary>
[System.Serializable]
public class CasultiesMenuHandle : MobileMenuHandle
{
	public Transform lostListRoot;
	public Transform arrivalsListRoot;
	public GameObject listItem;
	public float listItemHeight = 35f;
	public MobileMenuManager menuManager;
	public FlightLogMenuHandle flightLogHandler;
	public Top10Handle topTenHandle;
	public NewspaperMenuHandle newspaperHandle;
	public string zenraviaMenuName = string.Empty;
	public string medalMenuName = string.Empty;
	public string topTenName = string.Empty;
	public string newspaperName = string.Empty;
	public string rosterMenuName = string.Empty;
	public DelegateCallerAction buttonFunctionCaller;

	private List<GameObject> currentListItems = new List<GameObject>();

	/// <summary>
	/// True when wingmen were lost, so there is something to show.
	/// </summary>
	public virtual bool GetNewArrivalsAndCaulties()
	{
		return CasualtiesStatics.LostPilots.Count > 0;
	}

	public override void StartMenu()
	{
		base.StartMenu();
		if (buttonFunctionCaller != null)
			buttonFunctionCaller.functionToCall = new MenuCallable(this.DonePressed);
		foreach (GameObject item in currentListItems)
			if (item != null)
				Destroy(item);
		currentListItems.Clear();
		for (int i = 0; i < CasualtiesStatics.LostPilots.Count; i++)
		{
			WingmanRecord lost = SaveLoadData.currentSaveData.Roster[CasualtiesStatics.LostPilots[i]];
			AddRow(lostListRoot, i, SquadronRec.GenerateSpecificRank(CasualtiesStatics.LostPilots[i]) + " " + lost.Name, lost.Missions, lost.Kills);
		}
		for (int i = 0; i < CasualtiesStatics.NewArrivals.Count; i++)
			AddRow(arrivalsListRoot, i, Translator.TranslateRank(CasualtiesStatics.NewArrivals[i].HiddenKills) + " " + CasualtiesStatics.NewArrivals[i].Name, 0, 0);
	}

	public override void EndMenu()
	{
		base.EndMenu();
		CasualtiesStatics.AcceptAndSet();
		SaveLoadData.SaveCurrentData();
	}

	/// <summary>
	/// Goes on as the flight log would have after the losses: the commander's page, the medal, the
	/// top ten, the newspaper or the roster.
	/// </summary>
	public override void DonePressed()
	{
		if (menuManager == null)
			return;
		int missionUpto = SaveLoadData.currentSaveData.MissionUpto;
		if (ZenraviaScenes.NewRepromand || (flightLogHandler != null && flightLogHandler.medalNeeded) ||
		    (ZenraviaScenes.NewFailedMiss && SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow >= 3))
			menuManager.ChangeMenu(zenraviaMenuName);
		else if (MedalGet.MedalGotType != (int)MedalGet.MedalType.None)
			menuManager.ChangeMenu(medalMenuName);
		else if (topTenHandle != null && topTenHandle.ShouldShowTop10(missionUpto) != -1)
			menuManager.ChangeMenu(topTenName);
		else if (newspaperHandle != null && newspaperHandle.GetIfNewspaperNext(missionUpto))
			menuManager.ChangeMenu(newspaperName);
		else
			menuManager.ChangeMenu(rosterMenuName);
	}

	private void AddRow(Transform root, int index, string pilotName, int missions, int kills)
	{
		if (listItem == null || root == null)
			return;
		GameObject row = (GameObject)Instantiate(listItem);
		row.transform.parent = root;
		row.transform.localPosition = new Vector3(0f, -listItemHeight * index, 0f);
		MobileRosterPilotItem item = row.GetComponent<MobileRosterPilotItem>();
		if (item != null)
			item.SetUp(pilotName, missions, kills, 0, false);
		currentListItems.Add(row);
	}
}
