/// <summary>
/// The kind of level being played, as BindingTest.CurrentLevelType: in a Dogfight the pitch keys
/// are swapped unless invertYAxis is set.
/// </summary>
public enum CurrentLevel
{
	Dogfight,
	MenuBombingStrafing
}
