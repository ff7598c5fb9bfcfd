using UnityEngine;

/// <summary>
/// A dead pilot of the player's on the memorial (SaveAccount.Memorials); the date is the in-game
/// date of the mission he died on.
/// </summary>
[System.Serializable]
public class MemorialRecord
{
	public string Name = string.Empty;
	public int Kills;
	public int Missions;
	public int DeathDay;
	public int DeathMonth;
	public int DeathYear;
}
