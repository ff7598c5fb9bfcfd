/// <summary>
/// The kind of device the game runs on, as told by GlobalVars.BuildDevice().
/// </summary>
public enum buildDevices
{
	PC,
	Mobile,
	Tablet
}
