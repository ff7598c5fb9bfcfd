/// <summary>
/// What the dogfight shows: play, or the overlay for an intro, a pause or an outcome.
/// </summary>
public enum OutputStates
{
	GameIntro,
	Crashing,
	GamePlaying,
	Dead,
	TutorialPause,
	TutorialVictory,
	TutorialLoss,
	Failure,
	GunJammed,
	ShotDown,
	Ditch,
	AboutToTurn,
	Victory,
	BaetGane
}
