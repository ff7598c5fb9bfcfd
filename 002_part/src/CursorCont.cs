/// <summary>
/// The state of the mouse cursor, as RestrictAndHideMouse sets it: 0 free, 1 locked and hidden
/// in flight, 2 shown while paused.
/// </summary>
public static class CursorCont
{
	public static int MouseState = 0;
}
