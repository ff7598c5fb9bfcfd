/// <summary>
/// The mobile music player's state: waiting, fading the track down or up, or stopping.
/// </summary>
public enum MusicState
{
	WAITING,
	FADE_DOWN,
	FADE_UP,
	SOPPING
}
