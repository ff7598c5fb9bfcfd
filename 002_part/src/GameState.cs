/// <summary>
/// The state of a strafing or bombing level: the intro screen, play, or paused.
/// </summary>
public enum GameState
{
	INTRO,
	GAME,
	PAUSED
}
