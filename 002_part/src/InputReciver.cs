/*
 * Keeps, per receiver, its own copy of every touch the InputManager dispatches, marking whether
 * the touch began on, and is now over, this object's collider. The manager calls UpdateInputHit or
 * UpdateInputMiss for each changed touch, UpdateHovering for the cursor and UpdateMouseActiveFlag
 * for the callers. It then calls ReciverUpdate, which prunes finished touches, runs each
 * BaseCaller and then clears the update flags. Callers therefore see a touch's new phase, with
 * update set, during one ReciverUpdate.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;

using UnityEngine;

[Serializable]
public class InputReciver : MonoBehaviour
{
	public InputManager inputManager;
	public Collider thisCollider;
	/// <summary>
	/// When false, the manager stops dispatching hits to receivers further along its sorted hits
	/// once this one is hit.
	/// </summary>
	public bool continueCastingDown;
	public List<BaseCaller> actionCallers 
		= new List<BaseCaller>();
	public List<CustomReciverTouch> currentTouches 
		= new List<CustomReciverTouch>();
	/// <summary>
	/// True while the cursor hovers over the collider and every tracked touch is on it.
	/// </summary>
	public bool curserIsOver;
	
	/// <summary>
	/// Finds the manager for this GameObject's layer name, creating one if needed, and registers
	/// with it. It falls back to the attached collider when thisCollider is unset.
	/// </summary>
	public virtual void OnEnable()
	{
		if ((inputManager == null))
		{
			inputManager = InputManager.GetInstance(LayerMask.LayerToName(gameObject.layer));
		}
		if ((inputManager != null))
		{
			inputManager.AddInputReciver(this);
		}
		if ((thisCollider == null))
		{
			thisCollider = collider;
			if ((thisCollider == null))
			{
				Debug.Log(RuntimeServices.op_Addition("Button with no collider: ", name));
			}
		}
	}
	
	public virtual void ReciverUpdate()
	{
		// Pruning runs before the callers, so a touch whose Ended or Canceled phase they saw last
		// frame is gone now.
		this.RemoveDeadTouches();
		for (int i = 0; (i < actionCallers.Count); i++)
		{
			if ((actionCallers[i] != null))
			{
				actionCallers[i].CallerUpdate();
			}
		}
		// Flags are cleared after the callers run, so each change is visible for one frame. Began
		// turns into Moved, so a press reads as Began only once even if the manager sends nothing
		// new.
		for (int i2 = 0; (i2 < currentTouches.Count); i2++)
		{
			if (currentTouches[i2].update)
			{
				currentTouches[i2].update = false;
				if ((currentTouches[i2].touchPhase == TouchPhase.Began))
				{
					currentTouches[i2].touchPhase = TouchPhase.Moved;
				}
			}
		}
	}
	
	/// <summary>
	/// Drops Ended or Canceled touches whose update flag is clear, meaning the callers have already
	/// seen them.
	/// </summary>
	void RemoveDeadTouches()
	{
		List<int> removeIndex = new List<int>();
		for (int i = 0; (i < currentTouches.Count); i++)
		{
			if (!currentTouches[i].update)
			{
				if ((currentTouches[i].touchPhase == TouchPhase.Canceled || currentTouches[i].touchPhase == TouchPhase.Ended))
				{
					removeIndex.Add(i);
				}
			}
		}
		// Indices were gathered in ascending order; reversing makes removal start at the highest
		// index, so earlier removals don't shift later ones.
		removeIndex.Reverse();
		for (int i2 = 0; (i2 < removeIndex.Count); i2++)
		{
			currentTouches.RemoveAt(removeIndex[i2]);
		}
		if ((inputManager != null))
		{
			// When the manager holds no touches, such as after all fingers lift without an Ended
			// dispatch, the remaining copies are marked Ended. Callers see that phase this frame,
			// and the copies are pruned on the next.
			if ((inputManager.currentTouches.Count == 0))
			{
				for (int i2 = 0; (i2 < currentTouches.Count); i2++)
				{
					currentTouches[i2].touchPhase = TouchPhase.Ended;
				}
			}
		}
	}
	
	public virtual void UpdateMouseActiveFlag(bool mouseActive)
	{
		for (int i = 0; (i < actionCallers.Count); i++)
		{
			if ((actionCallers[i] != null))
			{
				actionCallers[i].mouseInputsActive = mouseActive;
			}
		}
	}
	
	/// <summary>
	/// Hover holds only if every tracked touch is on the collider; with no tracked touches it stays
	/// true. Example: two touches with one slid off gives false.
	/// </summary>
	public virtual void UpdateHovering(bool isOver)
	{
		if (isOver)
		{
			curserIsOver = true;
			for (int i = 0; (i < currentTouches.Count); i++)
			{
				if ((curserIsOver && !currentTouches[i].currentlyOnCollider))
				{
					curserIsOver = false;
				}
			}
		}
		else
		{
			curserIsOver = isOver;
		}
	}
	
	public virtual void UpdateInputHit(CustomTouch touchData)
	{
		switch (touchData.touchPhase)
		{
		case TouchPhase.Began:
		{
			// A new press whose ID is already tracked replaces the old copy, so each ID appears
			// once.
			CustomReciverTouch existingTouch = this.GetTouchCurrentTouchByID(touchData.touchID);
			if (!RuntimeServices.EqualityOperator(existingTouch, null))
			{
				currentTouches.Remove(existingTouch);
			}
			CustomReciverTouch newTouch = this.CreateReciverTouchFromCustomTouch(touchData);
			// Both flags set means the touch began here. touchStartOnCollider is not changed by
			// later phases in this class, so callers can tell a press that started here and slid
			// off.
			newTouch.touchStartOnCollider = true;
			newTouch.currentlyOnCollider = true;
			currentTouches.Add(newTouch);
		}
			break;
		case TouchPhase.Moved:
		{
			// Later phases only update a copy that exists; a touch this receiver never saw begin
			// is ignored.
			CustomReciverTouch moveTouch = this.GetTouchCurrentTouchByID(touchData.touchID);
			if ((moveTouch != null))
			{
				moveTouch.deltaTouch = touchData.deltaTouch;
				moveTouch.deltaTime = touchData.deltaTime;
				moveTouch.touchPhase = touchData.touchPhase;
				moveTouch.position = touchData.position;
				moveTouch.tapCount = touchData.tapCount;
				moveTouch.update = true;
				moveTouch.currentlyOnCollider = true;
			}
		}
			break;
		case TouchPhase.Stationary:
		{
			CustomReciverTouch stationaryTouch = this.GetTouchCurrentTouchByID(touchData.touchID);
			if ((stationaryTouch != null))
			{
				stationaryTouch.deltaTouch = touchData.deltaTouch;
				stationaryTouch.deltaTime = touchData.deltaTime;
				stationaryTouch.touchPhase = touchData.touchPhase;
				stationaryTouch.position = touchData.position;
				stationaryTouch.tapCount = touchData.tapCount;
				stationaryTouch.update = true;
				stationaryTouch.currentlyOnCollider = true;
			}
		}
			break;
		case TouchPhase.Ended:
		{
			CustomReciverTouch endedTouch = this.GetTouchCurrentTouchByID(touchData.touchID);
			if ((endedTouch != null))
			{
				endedTouch.deltaTouch = touchData.deltaTouch;
				endedTouch.deltaTime = touchData.deltaTime;
				endedTouch.touchPhase = touchData.touchPhase;
				endedTouch.position = touchData.position;
				endedTouch.tapCount = touchData.tapCount;
				endedTouch.update = true;
				endedTouch.currentlyOnCollider = true;
			}
		}
			break;
		case TouchPhase.Canceled:
		{
			CustomReciverTouch canceledTouch = this.GetTouchCurrentTouchByID(touchData.touchID);
			if ((canceledTouch != null))
			{
				canceledTouch.deltaTouch = touchData.deltaTouch;
				canceledTouch.deltaTime = touchData.deltaTime;
				canceledTouch.touchPhase = touchData.touchPhase;
				canceledTouch.position = touchData.position;
				canceledTouch.tapCount = touchData.tapCount;
				canceledTouch.update = true;
				canceledTouch.currentlyOnCollider = true;
			}
		}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Mirrors UpdateInputHit for touches whose ray missed this collider or was stopped before it.
	/// Began creates a copy with both flags false, and later phases mark the copy as off the
	/// collider.
	/// </summary>
	public virtual void UpdateInputMiss(CustomTouch touchData)
	{
		switch (touchData.touchPhase)
		{
		case TouchPhase.Began:
		{
			CustomReciverTouch existingTouch = this.GetTouchCurrentTouchByID(touchData.touchID);
			if (!RuntimeServices.EqualityOperator(existingTouch, null))
			{
				currentTouches.Remove(existingTouch);
			}
			CustomReciverTouch newTouch = this.CreateReciverTouchFromCustomTouch(touchData);
			newTouch.touchStartOnCollider = false;
			newTouch.currentlyOnCollider = false;
			currentTouches.Add(newTouch);
		}
			break;
		case TouchPhase.Moved:
		{
			CustomReciverTouch moveTouch = this.GetTouchCurrentTouchByID(touchData.touchID);
			if ((moveTouch != null))
			{
				moveTouch.deltaTouch = touchData.deltaTouch;
				moveTouch.deltaTime = touchData.deltaTime;
				moveTouch.touchPhase = touchData.touchPhase;
				moveTouch.position = touchData.position;
				moveTouch.tapCount = touchData.tapCount;
				moveTouch.update = true;
				moveTouch.currentlyOnCollider = false;
			}
		}
			break;
		case TouchPhase.Stationary:
		{
			CustomReciverTouch stationaryTouch = this.GetTouchCurrentTouchByID(touchData.touchID);
			if ((stationaryTouch != null))
			{
				stationaryTouch.deltaTouch = touchData.deltaTouch;
				stationaryTouch.deltaTime = touchData.deltaTime;
				stationaryTouch.touchPhase = touchData.touchPhase;
				stationaryTouch.position = touchData.position;
				stationaryTouch.tapCount = touchData.tapCount;
				stationaryTouch.update = true;
				stationaryTouch.currentlyOnCollider = false;
			}
		}
			break;
		case TouchPhase.Ended:
		{
			CustomReciverTouch endedTouch = this.GetTouchCurrentTouchByID(touchData.touchID);
			if ((endedTouch != null))
			{
				endedTouch.deltaTouch = touchData.deltaTouch;
				endedTouch.deltaTime = touchData.deltaTime;
				endedTouch.touchPhase = touchData.touchPhase;
				endedTouch.position = touchData.position;
				endedTouch.tapCount = touchData.tapCount;
				endedTouch.update = true;
				endedTouch.currentlyOnCollider = false;
			}
		}
			break;
		case TouchPhase.Canceled:
		{
			CustomReciverTouch canceledTouch = this.GetTouchCurrentTouchByID(touchData.touchID);
			if ((canceledTouch != null))
			{
				canceledTouch.deltaTouch = touchData.deltaTouch;
				canceledTouch.deltaTime = touchData.deltaTime;
				canceledTouch.touchPhase = touchData.touchPhase;
				canceledTouch.position = touchData.position;
				canceledTouch.tapCount = touchData.tapCount;
				canceledTouch.update = true;
				canceledTouch.currentlyOnCollider = false;
			}
		}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Returns the first copy with this ID, or null.
	/// </summary>
	CustomReciverTouch GetTouchCurrentTouchByID(int ID)
	{
		int i = 0;
		for (; (i < currentTouches.Count); i++)
		{
			if ((currentTouches[i].touchID == ID))
			{
				return currentTouches[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// Copies the shared fields with update set; the calling case fills in the collider flags.
	/// </summary>
	CustomReciverTouch CreateReciverTouchFromCustomTouch(CustomTouch sourceTouch)
	{
		CustomReciverTouch newReciverTouch = new CustomReciverTouch();
		newReciverTouch.deltaTouch = sourceTouch.deltaTouch;
		newReciverTouch.deltaTime = sourceTouch.deltaTime;
		newReciverTouch.touchID = sourceTouch.touchID;
		newReciverTouch.touchPhase = sourceTouch.touchPhase;
		newReciverTouch.position = sourceTouch.position;
		newReciverTouch.tapCount = sourceTouch.tapCount;
		newReciverTouch.update = true;
		return newReciverTouch;
	}
	
	/// <summary>
	/// Ignores a caller already in the list.
	/// </summary>
	public virtual void AddCaller(BaseCaller caller)
	{
		if (!actionCallers.Contains(caller))
		{
			actionCallers.Add(caller);
		}
	}
}
