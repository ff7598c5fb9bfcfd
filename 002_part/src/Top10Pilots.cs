using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The PC top-ten pilots, behind top10Button: the player's pilots, his wingmen and the fallen on
/// the memorial, most kills first. OK goes on, back returns to the main menu.
/// </summary>
[System.Serializable]
public class Top10Pilots : MonoBehaviour
{
	public TextMesh[] nameTexts = new TextMesh[0];
	public TextMesh[] killTexts = new TextMesh[0];
	public string okLevel = string.Empty;
	public string backLevel = "MainMenu";

	public virtual void Start()
	{
		SaveAccount save = SaveLoadData.currentSaveData;
		List<KeyValuePair<string, int>> pilots = new List<KeyValuePair<string, int>>();
		foreach (PilotRecord pilot in save.characters) pilots.Add(new KeyValuePair<string, int>(pilot.Name, pilot.Kills));
		foreach (WingmanRecord wingman in save.Roster) pilots.Add(new KeyValuePair<string, int>(wingman.Name, wingman.Kills));
		foreach (MemorialRecord fallen in save.Memorials) pilots.Add(new KeyValuePair<string, int>(fallen.Name, fallen.Kills));
		// OrderByDescending is stable: equal scores keep that order.
		List<KeyValuePair<string, int>> ranked = pilots.OrderByDescending(p => p.Value).ToList();
		for (int i = 0; i < nameTexts.Length; i++)
		{
			if (nameTexts[i] != null) nameTexts[i].text = i < ranked.Count ? ranked[i].Key : string.Empty;
			if (i < killTexts.Length && killTexts[i] != null) killTexts[i].text = i < ranked.Count ? ranked[i].Value.ToString() : string.Empty;
		}
	}

	public virtual void Top10ButtonDown(bool okNotBack)
	{
		Application.LoadLevel(okNotBack ? okLevel : backLevel);
	}
}
