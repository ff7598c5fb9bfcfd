/// <summary>
/// A direction of pad or keyboard menu navigation between ControllerNavigationItems.
/// </summary>
public enum NavigationDirection
{
	UP,
	RIGHT,
	DOWN,
	LEFT
}
