/// <summary>
/// The mobile menu manager's state: showing a menu, fading between menus, or fading around a
/// callback.
/// </summary>
public enum CurrentMenuState
{
	SHOWING,
	FADING_IN,
	FADING_OUT,
	SWITCHING,
	CALL_BACK_FADE_OUT,
	CALL_BACK_SWITCH,
	CALL_BACK_FADE_IN
}
