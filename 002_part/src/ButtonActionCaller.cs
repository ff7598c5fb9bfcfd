/*
 * Turns the touch and mouse state of its InputReciver into button events (down, up, cancel, hover
 * and hover-up), each dispatched to its own list of actions. CallerUpdate reads the receiver's
 * current touches and moves between pressed and released through the currentlyOn flag.
 * endActionsCalled records whether a press has been closed by an up or a cancel. The controller
 * methods fire the same lists directly and turn mouse hover off.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ButtonActionCaller : BaseCaller
{
    /// <summary>
    /// When true, a touch that began elsewhere can slide onto the button and press it; when false,
    /// only touches that started on the collider count.
    /// </summary>
    public bool allowMoveOnTo;
    public List<BaseAction> onDownAction;
    public List<BaseAction> onUpAction;
    public List<BaseAction> onHoverDownAction;
    public List<BaseAction> onHoverUpAction;
    public List<BaseAction> onCanceledAction;
    /// <summary>
    /// One flag for the whole button, shared by every touch in the loop below.
    /// </summary>
    private bool currentlyOn;
    private bool endActionsCalled;

    public ButtonActionCaller()
    {
        onDownAction = new List<BaseAction>();
        onUpAction = new List<BaseAction>();
        onHoverDownAction = new List<BaseAction>();
        onHoverUpAction = new List<BaseAction>();
        onCanceledAction = new List<BaseAction>();
        // Starts true so the first update with no touches does not fire cancel actions for a press
        // that never happened.
        endActionsCalled = true;
    }

    public override void OnEnable()
    {
        base.OnEnable();
    }

    public override void CallerUpdate()
    {
        if (inputReciver.currentTouches.Count <= 0)
        {
            // A press was open when all touches vanished, so it is closed as a cancel rather than
            // an up.
            if (!endActionsCalled)
            {
                CallCancelledActions();
                currentlyOn = false;
                endActionsCalled = true;
            }
            if (!mouseInputsActive)
                return;
            // Hover or hover-up actions fire on every such update, not only when the cursor enters
            // or leaves.
            if (inputReciver.curserIsOver)
                CallHoverActions();
            else
                CallHoverUpActions();
        }
        else
        {
            var i = 0;
            while (i < inputReciver.currentTouches.Count)
            {
                if (allowMoveOnTo)
                {
                    if (inputReciver.currentTouches[i].touchPhase == TouchPhase.Began && inputReciver.currentTouches[i].currentlyOnCollider)
                    {
                        CallDownActions();
                        currentlyOn = true;
                    }
                    else if (inputReciver.currentTouches[i].touchPhase == TouchPhase.Moved && inputReciver.currentTouches[i].currentlyOnCollider && !currentlyOn)
                    {
                        CallDownActions();
                        currentlyOn = true;
                    }
                    else if (inputReciver.currentTouches[i].touchPhase == TouchPhase.Moved && !inputReciver.currentTouches[i].currentlyOnCollider && currentlyOn)
                    {
                        // Dragging off the collider cancels the press, so a later Ended phase off
                        // the collider fires nothing.
                        CallCancelledActions();
                        currentlyOn = false;
                    }
                    else if (inputReciver.currentTouches[i].touchPhase == TouchPhase.Ended && inputReciver.currentTouches[i].currentlyOnCollider)
                    {
                        // Up actions fire only when the touch is released over the collider.
                        CallUpActions();
                        currentlyOn = false;
                    }
                }
                else
                {
                    // Every case here also requires touchStartOnCollider, so a touch from outside
                    // never presses or cancels this button.
                    if (inputReciver.currentTouches[i].touchPhase == TouchPhase.Began && inputReciver.currentTouches[i].currentlyOnCollider && inputReciver.currentTouches[i].touchStartOnCollider)
                    {
                        CallDownActions();
                        currentlyOn = true;
                    }
                    else if (inputReciver.currentTouches[i].touchPhase == TouchPhase.Moved && inputReciver.currentTouches[i].touchStartOnCollider && inputReciver.currentTouches[i].currentlyOnCollider && !currentlyOn)
                    {
                        CallDownActions();
                        currentlyOn = true;
                    }
                    else if (inputReciver.currentTouches[i].touchPhase == TouchPhase.Moved && !inputReciver.currentTouches[i].currentlyOnCollider && currentlyOn && inputReciver.currentTouches[i].touchStartOnCollider)
                    {
                        CallCancelledActions();
                        currentlyOn = false;
                    }
                    else if (inputReciver.currentTouches[i].touchPhase == TouchPhase.Ended && inputReciver.currentTouches[i].currentlyOnCollider && inputReciver.currentTouches[i].touchStartOnCollider)
                    {
                        CallUpActions();
                        currentlyOn = false;
                    }
                }
                // This is checked after the mode-specific cases, so a cancelled touch closes the
                // press in either mode.
                if (inputReciver.currentTouches[i].touchPhase == TouchPhase.Canceled)
                {
                    CallCancelledActions();
                    currentlyOn = false;
                }
                i++;
            }
        }
    }

    public virtual void ControllerHoverDown()
    {
        mouseInputsActive = false;
        CallHoverActions();
    }

    public virtual void ControllerHoverUp()
    {
        mouseInputsActive = false;
        CallHoverUpActions();
    }

    /// <summary>
    /// Press and release happen in the same call, so down and up actions run back to back.
    /// </summary>
    public virtual void ControllerButtonPress()
    {
        mouseInputsActive = false;
        CallDownActions();
        CallUpActions();
    }

    /// <summary>
    /// Each dispatcher sets currentlyOn and cancelled on an action before calling OnAction, so one
    /// action placed in several lists can tell which event fired it; null entries are skipped.
    /// </summary>
    private void CallDownActions()
    {
        // Marks a press as open so that losing all touches later triggers the cancel path.
        endActionsCalled = false;
        var i = 0;
        while (i < onDownAction.Count)
        {
            if (onDownAction[i] != null)
            {
                onDownAction[i].currentlyOn = true;
                onDownAction[i].cancelled = false;
                onDownAction[i].OnAction();
            }
            i++;
        }
    }

    private void CallUpActions()
    {
        endActionsCalled = true;
        var i = 0;
        while (i < onUpAction.Count)
        {
            if (onUpAction[i] != null)
            {
                onUpAction[i].currentlyOn = false;
                onUpAction[i].cancelled = false;
                onUpAction[i].OnAction();
            }
            i++;
        }
    }

    private void CallCancelledActions()
    {
        endActionsCalled = true;
        var i = 0;
        while (i < onCanceledAction.Count)
        {
            if (onCanceledAction[i] != null)
            {
                onCanceledAction[i].currentlyOn = false;
                onCanceledAction[i].cancelled = true;
                onCanceledAction[i].OnAction();
            }
            i++;
        }
    }

    private void CallHoverActions()
    {
        var i = 0;
        while (i < onHoverDownAction.Count)
        {
            if (onHoverDownAction[i] != null)
            {
                onHoverDownAction[i].currentlyOn = true;
                onHoverDownAction[i].cancelled = false;
                onHoverDownAction[i].OnAction();
            }
            i++;
        }
    }

    private void CallHoverUpActions()
    {
        var i = 0;
        while (i < onHoverUpAction.Count)
        {
            if (onHoverUpAction[i] != null)
            {
                onHoverUpAction[i].currentlyOn = false;
                onHoverUpAction[i].cancelled = false;
                onHoverUpAction[i].OnAction();
            }
            i++;
        }
    }
}
