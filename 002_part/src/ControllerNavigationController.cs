using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Moves the menu selection between the ControllerNavigationItems that register with it, from the
/// MenuNav bindings: a fresh direction press moves (TryNavigation), holding it keeps calling
/// DoLongPressNavigation on items that allow it, MenuNavOk presses the selected item and
/// MenuNavCancel presses the active back button.
/// </summary>
[System.Serializable]
public class ControllerNavigationController : MonoBehaviour
{
	public List<ControllerNavigationItem> navigationItems = new List<ControllerNavigationItem>();
	public ControllerNavigationItem currentItem;
	/// <summary>
	/// uniqueNames of the layout-changing items pressed, so that coming back to a layout selects
	/// the item that left it.
	/// </summary>
	public List<string> previousItemNames = new List<string>();
	bool layoutChanged = false;
	bool[] wasHeld = new bool[6];

	static InputRequest[] requests = new InputRequest[] {InputRequest.MenuNavUp, InputRequest.MenuNavRight, InputRequest.MenuNavDown, InputRequest.MenuNavLeft, InputRequest.MenuNavOk, InputRequest.MenuNavCancel};

	public virtual void AddNewNavigationItem(ControllerNavigationItem item)
	{
		if (!navigationItems.Contains(item))
			navigationItems.Add(item);
	}

	public virtual void Update()
	{
		navigationItems.RemoveAll(item => item == null);
		// A pressed item changed the menu last frame: the links are rebuilt and a new item chosen.
		if (layoutChanged)
		{
			layoutChanged = false;
			for (int i = 0; i < navigationItems.Count; i++)
				if (IsActive(navigationItems[i]))
					navigationItems[i].FindLocalNavigationNodes();
			Select(FindNewSelection());
		}
		else if (!IsActive(currentItem))
			Select(FindNewSelection());

		bool[] pressed = new bool[requests.Length];
		bool[] held = new bool[requests.Length];
		for (int i = 0; i < requests.Length; i++)
		{
			// The same threshold as BindingTest.UpdateButtonBits.
			held[i] = BindingTest.GetInput(requests[i]) > 0.1f;
			pressed[i] = held[i] && !wasHeld[i];
			wasHeld[i] = held[i];
		}
		if (currentItem == null)
			return;

		for (int dir = 0; dir < 4; dir++)
		{
			if (pressed[dir])
			{
				ControllerNavigationItem next = currentItem.TryNavigation((NavigationDirection)dir);
				if (next != null && next != currentItem)
					Select(next);
			}
			else if (held[dir] && currentItem.allowLongPress)
				currentItem.DoLongPressNavigation((NavigationDirection)dir);
		}

		if (pressed[4])
			Press(currentItem);
		else if (pressed[5])
		{
			for (int i = 0; i < navigationItems.Count; i++)
				if (navigationItems[i].isBackButton && IsActive(navigationItems[i]))
				{
					Press(navigationItems[i]);
					break;
				}
		}
	}

	void Press(ControllerNavigationItem item)
	{
		if (item.willChangeMenuLayout)
		{
			layoutChanged = true;
			if (!item.isBackButton && item.uniqueName != string.Empty)
				previousItemNames.Add(item.uniqueName);
		}
		item.PressButton();
	}

	void Select(ControllerNavigationItem item)
	{
		if (item == currentItem)
			return;
		if (IsActive(currentItem))
			currentItem.SetDeselected();
		currentItem = item;
		if (currentItem != null)
			currentItem.SetSelected();
	}

	/// <summary>
	/// The last remembered item that is shown again, else the shown item marked isFirstSelected,
	/// else the current item if still shown, else any shown item.
	/// </summary>
	ControllerNavigationItem FindNewSelection()
	{
		for (int n = previousItemNames.Count - 1; n >= 0; n--)
			for (int i = 0; i < navigationItems.Count; i++)
				if (IsActive(navigationItems[i]) && navigationItems[i].uniqueName == previousItemNames[n])
				{
					previousItemNames.RemoveRange(n, previousItemNames.Count - n);
					return navigationItems[i];
				}
		for (int i = 0; i < navigationItems.Count; i++)
			if (IsActive(navigationItems[i]) && navigationItems[i].isFirstSelected)
				return navigationItems[i];
		if (IsActive(currentItem))
			return currentItem;
		for (int i = 0; i < navigationItems.Count; i++)
			if (IsActive(navigationItems[i]))
				return navigationItems[i];
		return null;
	}

	static bool IsActive(ControllerNavigationItem item)
	{
		return item != null && item.enabled && item.gameObject.activeInHierarchy;
	}
}
