/// <summary>
/// What a binding is read from: nothing yet, a key, a pad axis or a pad button.
/// </summary>
public enum inputType
{
	unset,
	key,
	joystick,
	button
}
