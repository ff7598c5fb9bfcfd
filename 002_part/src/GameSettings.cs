/// <summary>
/// Tuning values that override the ones set on the level's objects once settingsLoaded is set.
/// </summary>
public static class GameSettings {
	
	public static bool settingsLoaded;
	
	public static float strafeSmallTurretEasyMinGunSpeedFloat;
	public static float strafeSmallTurretEasyMaxGunSpeedFloat;
	public static float strafeSmallTurretMedMinGunSpeedFloat;
	public static float strafeSmallTurretMedMaxGunSpeedFloat;
	public static float strafeSmallTurretHadMinGunSpeedFloat;
	public static float strafeSmallTurretHardMaxGunSpeedFloat;
}
