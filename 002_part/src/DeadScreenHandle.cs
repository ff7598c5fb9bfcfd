using System;
using UnityEngine;

/// <summary>
/// Death screen; opening it records the mission the pilot died on.
/// </summary>
[Serializable]
public class DeadScreenHandle : MobileMenuHandle {

	public DeadScreenHandle() {
	}

	public override void StartMenu()
	{
		base.StartMenu();
		// Records the fatal dogfight: the kills, the wingmen's tallies and the pilot's death.
		ScoreCalc.SaveandReset();
	}

	public override void EndMenu()
	{
		base.EndMenu();
	}

}
