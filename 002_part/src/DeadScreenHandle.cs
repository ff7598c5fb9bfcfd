using System;
using UnityEngine;

/// <summary>
/// Death screen with no behaviour beyond the base menu.
/// </summary>
[Serializable]
public class DeadScreenHandle : MobileMenuHandle {

	public DeadScreenHandle() {
	}

	public override void StartMenu()
	{
		base.StartMenu();
	}

	public override void EndMenu()
	{
		base.EndMenu();
	}

}
