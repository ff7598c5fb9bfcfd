using UnityEngine;

public partial class ScoreCalc
{
	/// <summary>
	/// The flight log's comment on the dogfight so far (Translator.GetRandomMissionEndMsg): shot
	/// down, ditched, killed, failed, or won with or without a wingman lost.
	/// </summary>
	public static void CalculateConclusionText()
	{
		int ending;
		if (ShotDown)
			ending = 7;
		else if (Ditched)
			ending = 3;
		else if (PlayerState == 1)
			ending = 2;
		else if (!levelWon)
			ending = 4;
		else if (AllyStates.Contains("KIA"))
			ending = 5;
		else
			ending = 6;
		LevelConclusionText = Translator.GetRandomMissionEndMsg(ending);
	}
}
