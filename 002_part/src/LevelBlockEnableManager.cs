/// <summary>
/// Tells whether the level's blocks are set up, so the objects placed by that set-up can be gathered.
/// </summary>
public static class LevelBlockEnableManager {
	
	public static bool setupCompleate;
}
