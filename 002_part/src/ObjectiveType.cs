/// <summary>
/// A dogfight's objective; its value is the objective digit of the mission string (Diary.GetObjectives).
/// </summary>
public enum ObjectiveType
{
	DestroyAllEnemies,
	DefendBalloon,
	LastMission,
	DestroyEnemyBalloon,
	StopEnemyGettingPast,
	StopEnemyBomberGettingPast,
	DefendBomber
}
