using UnityEngine;


/// <summary>
/// Language menu that adds nothing to the base start and end behaviour.
/// </summary>
[System.Serializable]
public class LanguageSelectionHandle : MobileMenuHandle 
{

	public override void  StartMenu ()
	{
		base.StartMenu ();
		
		// Add extra functionality to a specific menu state here
	}

	public override void  EndMenu ()
	{
		// Clearup specifics here
		
		base.EndMenu ();
	}
}
