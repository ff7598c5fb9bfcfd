using UnityEngine;

/// <summary>
/// One AI wingman of the squadron roster (SaveAccount.Roster); SquadronRec reads and writes it.
/// HiddenKills is the experience he came with, which counts towards his skill and rank.
/// </summary>
[System.Serializable]
public class WingmanRecord
{
	public string Name = string.Empty;
	public int Kills;
	public int HiddenKills;
	public int Missions;
}
