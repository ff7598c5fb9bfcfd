/// <summary>
/// Music state shared between levels: LevelIntoPlaying is true while a level's intro music plays.
/// </summary>
public static class MusicPlayer
{
	public static bool LevelIntoPlaying = false;
}
