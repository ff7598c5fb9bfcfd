using UnityEngine;

/// <summary>
/// The secondary objectives of the mission in hand, as the briefing lists them.
/// </summary>
public static class ShowCurrentObjectives
{
	public static string SecondaryObjectives = string.Empty;
}
