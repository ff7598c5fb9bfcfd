/// <summary>
/// The kinds of object that StrafeSoundManager gives a sound to.
/// </summary>
public enum SoundObject
{
	TRUCK
}
