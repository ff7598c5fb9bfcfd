/*
 * Gives each menu item up, down, left and right links to the nearest other active item in the
 * scene, unless links are preset in the inspector. Start first finds and registers with the
 * navigation controller, then caches the ButtonActionCaller, then builds the links. Update keeps
 * retrying both lookups while they are missing. TryNavigation returns the linked neighbour, or the
 * item itself when no link exists. The selection and press methods pass the controller's hover and
 * press events on to the button caller, and the virtual members let subclasses change what a
 * direction does.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(ButtonActionCaller))]
[System.Serializable]
public class ControllerNavigationItem : MonoBehaviour 
{
    public ControllerNavigationController navigationController;
    public bool isFirstSelected = false;
    public bool presetButtonLinks = false;
	public bool willChangeMenuLayout = false;
    public bool isBackButton = false;
    /// <summary>
    /// Half-width of a dead band around this item: with this item at y=0, another at y=1.5 counts
    /// as above, while one at y=1.4 is neither above nor below; the same band applies on x for left
    /// and right.
    /// </summary>
    public float buttonSpaceBuffer = 1.5f;
    /// <summary>
    /// Neighbour links are filled by FindLocalNavigationNodes, or kept as set in the inspector when
    /// presetButtonLinks is true.
    /// </summary>
    public ControllerNavigationItem nextUp = null;
    public ControllerNavigationItem nextRight = null;
    public ControllerNavigationItem nextDown = null;
    public ControllerNavigationItem nextLeft = null;
    ButtonActionCaller buttonCaller;
    public bool allowLongPress = false;
	public string uniqueName = string.Empty;

    public virtual void Start()
    {
        FindNavigationController();
        buttonCaller = GetComponent<ButtonActionCaller>();
        // Links are computed once here from current positions, so items moved or activated later
        // are not picked up unless this is called again.
        FindLocalNavigationNodes();
    }

    public virtual void Update()
    {
        // Retried every frame so an item created before the controller still registers once the
        // controller exists.
        FindNavigationController();
        if (buttonCaller == null)
            buttonCaller = GetComponent<ButtonActionCaller>();
    }

    virtual public ControllerNavigationItem TryNavigation(NavigationDirection direction)
    {
        switch (direction)
        {
            case NavigationDirection.UP:
                if (nextUp != null)
                    return nextUp;
                break;
            case NavigationDirection.RIGHT:
                if (nextRight != null)
                    return nextRight;
                break;
            case NavigationDirection.DOWN:
                if (nextDown != null)
                    return nextDown;
                break;
            case NavigationDirection.LEFT:
                if (nextLeft != null)
                    return nextLeft;
                break;
        }

        // Returning the item itself means focus stays where it is.
        return this;
    }

    /// <summary>
    /// No-op in the base item; held directions only matter for subclasses that override this.
    /// </summary>
    virtual public void DoLongPressNavigation(NavigationDirection direction)
    {
        
    }

    virtual public void FindLocalNavigationNodes()
    {
        if (presetButtonLinks)
            return;


        // Every item in the scene is a candidate, not only siblings under the same parent.
        List<ControllerNavigationItem> localItems = new List<ControllerNavigationItem>(GameObject.FindObjectsOfType<ControllerNavigationItem>());
        List<ControllerNavigationItem> itemsAbove = new List<ControllerNavigationItem>();
        List<ControllerNavigationItem> itemsBelow = new List<ControllerNavigationItem>();
        
        //Find items above and below the current item in some set distance
        for (int i = 0; i < localItems.Count; i++)
        {
            // The else binds to the "above" test, so an item inside the band lands in neither
            // list.
            if (localItems[i] != null && localItems[i].gameObject.activeSelf)
                if (localItems[i] != this)
                    if (localItems[i].transform.position.y >= (this.transform.position.y + buttonSpaceBuffer))
                        itemsAbove.Add(localItems[i]);
                    else if (localItems[i].transform.position.y <= (this.transform.position.y - buttonSpaceBuffer))
                        itemsBelow.Add(localItems[i]);

        }
        
        //Found which items above and below are closest
        
        nextUp = FindClosest(itemsAbove);
        
        // Candidates are filtered only on y, but the winner is picked by full 3D distance, so the
        // nearest item below may be far off to one side.
        nextDown = FindClosest(itemsBelow);
          

        
        //Find items to the left and right of the item in some set width
        
        //Found which items to the right and left are closest
        nextRight = FindClosest(FindAllInHorizDirection(true, localItems));
       
        // Horizontal filtering ignores y, so one item can be chosen for both nextUp and nextRight.
        nextLeft = FindClosest(FindAllInHorizDirection(false, localItems));

    }

    /// <summary>
    /// Uses strict comparisons, unlike the vertical test's &gt;= and &lt;=: with this item at x=0,
    /// an item at exactly x=1.5 is not to the right.
    /// </summary>
    List<ControllerNavigationItem> FindAllInHorizDirection(bool findToRight, List<ControllerNavigationItem> items)
    {
        List<ControllerNavigationItem> itemsToFind = new List<ControllerNavigationItem>();

        for (int i = 0; i < items.Count; i++)
        {
            if (items[i] != null && items[i].gameObject.activeSelf)
                if (items[i] != this)
                    if (findToRight)
                    {
                        if (items[i].transform.position.x > this.transform.position.x + buttonSpaceBuffer)
                            itemsToFind.Add(items[i]);
                    }
                    else
                        if (items[i].transform.position.x < this.transform.position.x - buttonSpaceBuffer)
                        itemsToFind.Add(items[i]);

        }

        return itemsToFind;
    }

    /// <summary>
    /// A linear scan that returns the item at least 3D distance from this one, or null for an empty
    /// list; on ties the first one found wins because the comparison is strict.
    /// </summary>
    ControllerNavigationItem FindClosest(List<ControllerNavigationItem> items)
    {
        int minIndex = -1;
        float minDistance = -1;
        Vector3 currentPoint = this.transform.position;

        for (int i = 0; i < items.Count; i++ )
            if (items[i] != null && items[i] != this)
            {
                // minIndex of -1 marks that no distance has been recorded yet, so the first valid
                // item always seeds the minimum.
                if (minIndex == -1)
                {
                    minIndex = i;
                    minDistance = Vector3.Distance(currentPoint, items[i].transform.position);
                }
                else
                {
                    float dis = Vector3.Distance(currentPoint, items[i].transform.position);
                    if (dis < minDistance)
                    {
                        minDistance = dis;
                        minIndex = i;
                    }
                }                                          
            }
        if (minIndex != -1)
            return items[minIndex];
        else
            return null;
    }

    /// <summary>
    /// Does nothing if no ButtonActionCaller has been found yet.
    /// </summary>
    virtual public void SetSelected()
    {
        if (buttonCaller != null)
            buttonCaller.ControllerHoverDown();
    }

    virtual public void SetDeselected()
    {
        if (buttonCaller != null)
            buttonCaller.ControllerHoverUp();
    }

    virtual public void PressButton()
    {
        if (buttonCaller != null)
            buttonCaller.ControllerButtonPress();
    }

    void FindNavigationController()
    {
        if (navigationController == null)
        {
            // Registration happens only on the call that finds the controller, because later calls
            // skip this block once the field is set.
            navigationController = FindObjectOfType<ControllerNavigationController>();
            if (navigationController == null)
                Debug.Log("No ControllerNavigationController in scene");
            else
                navigationController.AddNewNavigationItem(this);
        }
    }
}
