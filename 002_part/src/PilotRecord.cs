using UnityEngine;

/// <summary>
/// One of the player's pilots in a save (SaveAccount.characters); CharRec reads and writes it.
/// </summary>
[System.Serializable]
public class PilotRecord
{
	public string Name = string.Empty;
	// The four skills in CreateNewPilot's order, as skill points from the add-pilot sliders.
	public int FlyingSkill;
	public int MechSkill;
	public int StaminaSkill;
	public int ShootingSkill;
	public int Kills;
	public int Missions;
	public int Reprimands;
	public int FailedMissionsInARow;
	// Set when his flight-school run ends; without wings he cannot join the squadron.
	public bool Wings;
}
