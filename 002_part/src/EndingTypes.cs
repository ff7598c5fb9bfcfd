/// <summary>
/// How a mission ended, for Translator.GetMissionEnding.
/// </summary>
public enum EndingTypes
{
	DogLostNoneWin,
	DogAllWingmenDead,
	DogShotNoneWin,
	DogFailure,
	DogKilledAlly,
	DogShotDown,
	DogDitch,
	StrafeVic,
	StrafeVicHD,
	StrafeFail,
	StrafeShotDown,
	BombVic,
	BombFail,
	BombShot
}
