using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The squadron's top ten by kills, shown every everyMissions missions: the player's pilots and
/// the wingmen alive, and the dead of the memorial. Continue goes on to the newspaper when one is
/// due, otherwise to the roster.
/// </summary>
[System.Serializable]
public class Top10Handle : MobileMenuHandle
{
	public int everyMissions = 10;
	public Transform listParent;
	public GameObject listItem;
	public float listItemHeight = 50f;
	public MobileMenuManager menuManager;
	public NewspaperMenuHandle newspaperHandle;
	public string rosterMenuName = string.Empty;
	public string newspaperName = string.Empty;
	public DelegateCallerAction buttonFunctionCaller;

	private List<GameObject> currentListItems = new List<GameObject>();

	private class Entry
	{
		public string name;
		public int kills;
		public bool alive;
		public Entry(string name, int kills, bool alive) { this.name = name; this.kills = kills; this.alive = alive; }
	}

	/// <summary>
	/// Which top ten is due after missionUpto missions (0 for the first), or -1 for none.
	/// </summary>
	public virtual int ShouldShowTop10(int missionUpto)
	{
		if (missionUpto > 0 && missionUpto % everyMissions == 0)
			return missionUpto / everyMissions - 1;
		return -1;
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
		if (listItem == null || listParent == null)
			return;
		List<Entry> entries = new List<Entry>();
		SaveAccount save = SaveLoadData.currentSaveData;
		for (int i = 0; i < save.characters.Count; i++)
			entries.Add(new Entry(CharRec.GetPlayerRank(i) + " " + save.characters[i].Name, save.characters[i].Kills, true));
		for (int i = 0; i < save.Roster.Count; i++)
			entries.Add(new Entry(SquadronRec.GenerateSpecificRank(i) + " " + save.Roster[i].Name, save.Roster[i].Kills, true));
		foreach (MemorialRecord dead in save.Memorials)
			entries.Add(new Entry(Translator.TranslateRank(dead.Kills) + " " + dead.Name, dead.Kills, false));
		entries.Sort((a, b) => b.kills.CompareTo(a.kills));
		for (int i = 0; i < entries.Count && i < 10; i++)
		{
			GameObject row = (GameObject)Instantiate(listItem);
			row.transform.parent = listParent;
			row.transform.localPosition = new Vector3(0f, -listItemHeight * i, 0f);
			MobileTopTenPilotItem item = row.GetComponent<MobileTopTenPilotItem>();
			if (item != null)
				item.SetUp(entries[i].name, entries[i].kills, entries[i].alive);
			currentListItems.Add(row);
		}
	}

	public override void DonePressed()
	{
		if (menuManager == null)
			return;
		if (newspaperHandle != null && newspaperHandle.GetIfNewspaperNext(SaveLoadData.currentSaveData.MissionUpto))
			menuManager.ChangeMenu(newspaperName);
		else
			menuManager.ChangeMenu(rosterMenuName);
	}
}
