using UnityEngine;

/// <summary>
/// The make-up of the dogfight in hand, loaded with the mission's briefing. The objective is the
/// objective digit of the mission string (Diary.GetObjectives); the numbers come from the level's
/// file "Level Files/DogfightInfo" + level, one '|'-separated line:
/// EnemyPlanes|EnemySkill|EnemyAntiAir|AllyAntiAir|EnemyBalloons|AllyBalloons.
/// </summary>
public static class GetDogfightInfo
{
	static ObjectiveType missionType;

	public static int EnemyPlanes;
	public static int EnemySkill;
	public static int EnemyAntiAir;
	public static int AllyAntiAir;
	public static int EnemyBalloons;
	public static int AllyBalloons;

	public static void LoadLevelDetails(int level)
	{
		missionType = (ObjectiveType)int.Parse(Diary.GetObjectives());
		int[] numbers = new int[6];
		TextAsset info = Resources.Load("Level Files/DogfightInfo" + level) as TextAsset;
		// Strafing and bombing levels have no such file, and nothing of these is spawned for them.
		if(info != null) {
			string[] fields = info.text.Split('|');
			for(int i = 0; i < numbers.Length; i++)
				numbers[i] = int.Parse(fields[i].Trim());
		}
		EnemyPlanes = numbers[0];
		EnemySkill = numbers[1];
		EnemyAntiAir = numbers[2];
		AllyAntiAir = numbers[3];
		EnemyBalloons = numbers[4];
		AllyBalloons = numbers[5];
	}

	public static ObjectiveType GetMissionType()
	{
		return missionType;
	}

	public static int GetAntiAirNumbers(bool ally)
	{
		return ally ? AllyAntiAir : EnemyAntiAir;
	}

	public static int GetBalloons(bool ally)
	{
		return ally ? AllyBalloons : EnemyBalloons;
	}
}
