/*
 * Take-off menu whose start and end only call the base menu handle.
 */
using System;
using UnityEngine;

[Serializable]
public class TakeOffHandle : MobileMenuHandle {

	public TakeOffHandle() {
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
