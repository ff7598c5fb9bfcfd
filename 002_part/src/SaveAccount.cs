using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Everything one save slot holds; SaveLoadData writes it as XML.
/// </summary>
[System.Serializable]
public class SaveAccount
{
	public int MissionUpto;
	// 0 easy, 1 medium, 2 hard.
	public int Difficulty;
	public bool Targets;
	// The menu tutorial's stage; -1 when it is done.
	public int TutorialProgress;
	// Flight-school levels done by the pilot in training; 999 when all are done.
	public int TutorialsComplete;
	public List<PilotRecord> characters = new List<PilotRecord>();
	public List<MemorialRecord> Memorials = new List<MemorialRecord>();
	// The AI wingmen of the squadron the player's pilot last joined.
	public List<WingmanRecord> Roster = new List<WingmanRecord>();
}
