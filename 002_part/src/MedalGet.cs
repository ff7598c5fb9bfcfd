using UnityEngine;

/// <summary>
/// The medal earned on the mission just flown (MedalType as an int; 0 = none): one for every
/// KillsPerMedal kills the pilot reaches, in MedalType order, up to the Victoria Cross.
/// </summary>
public static class MedalGet
{
	public enum MedalType
	{
		None,
		MilitaryCross,
		CroixDeGuerre,
		DistinguishedService,
		LegionDHonneur,
		VictoriaCross
	}

	public const int KillsPerMedal = 10;
	public static int MedalGotType = (int)MedalType.None;

	public static void CheckForMedal(int killsBefore, int killsAfter)
	{
		int medal = killsAfter / KillsPerMedal;
		if (medal > killsBefore / KillsPerMedal && medal <= (int)MedalType.VictoriaCross)
			MedalGotType = medal;
		else
			MedalGotType = (int)MedalType.None;
	}
}
