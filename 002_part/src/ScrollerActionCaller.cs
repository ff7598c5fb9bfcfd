using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scrolls scrollObject by dragging a touch that started on the collider (the visible window).
/// The content may move from its start (top, left) by as much as its renderers reach past the
/// window. currentScrollPercent is 0 at the start and 1 at the far end; SetScrollPositionFromPercent
/// takes a scroll bar's value, where 1 is the start. Every move calls onScrolled.
/// </summary>
[Serializable]
public class ScrollerActionCaller : BaseCaller
{
	public Camera scrollCamera;
	public Transform scrollObject;
	public bool scrollInX = false;
	public bool scrollInY = true;
	public List<BaseAction> onScrolled = new List<BaseAction>();
	public Vector2 currentScrollPercent = new Vector2(0, 0);
	Vector3 startPosition;
	bool startSet = false;
	Vector2 scrollRange = new Vector2(0, 0);
	Vector2 scrollOffset = new Vector2(0, 0);

	public override void OnEnable()
	{
		base.OnEnable();
		SetStart();
	}

	public override void CallerUpdate()
	{
		if (scrollCamera == null || scrollObject == null)
			return;
		for (int i = 0; i < inputReciver.currentTouches.Count; i++)
		{
			CustomReciverTouch touch = inputReciver.currentTouches[i];
			if (touch.touchStartOnCollider && touch.update && touch.touchPhase == TouchPhase.Moved)
			{
				Vector3 drag = scrollCamera.ScreenToWorldPoint(touch.position) - scrollCamera.ScreenToWorldPoint(touch.position - touch.deltaTouch);
				// Dragging up or left brings the later content into view.
				Vector2 offset = scrollOffset;
				if (scrollInX)
					offset.x -= drag.x;
				if (scrollInY)
					offset.y += drag.y;
				MoveTo(offset);
			}
		}
	}

	/// <summary>
	/// Back to the start, with the bounds measured again.
	/// </summary>
	public virtual void ReSetScroll()
	{
		CalculateVisualBounds();
		MoveTo(new Vector2(0, 0));
	}

	/// <summary>
	/// The scroll range: how far the content's renderers reach past the collider's box.
	/// </summary>
	public virtual void CalculateVisualBounds()
	{
		SetStart();
		scrollRange = new Vector2(0, 0);
		if (scrollObject == null)
			return;
		Renderer[] renderers = scrollObject.GetComponentsInChildren<Renderer>();
		if (renderers.Length == 0)
			return;
		Bounds content = renderers[0].bounds;
		for (int i = 1; i < renderers.Length; i++)
		{
			content.Encapsulate(renderers[i].bounds.center - renderers[i].bounds.extents);
			content.Encapsulate(renderers[i].bounds.center + renderers[i].bounds.extents);
		}
		Vector2 window = new Vector2(0, 0);
		BoxCollider box = (inputReciver != null ? inputReciver.thisCollider : collider) as BoxCollider;
		if (box != null)
			window = new Vector2(box.size.x * box.transform.lossyScale.x, box.size.y * box.transform.lossyScale.y);
		scrollRange.x = Mathf.Max(0, content.size.x - window.x);
		scrollRange.y = Mathf.Max(0, content.size.y - window.y);
		MoveTo(scrollOffset);
	}

	public virtual void SetScrollPositionFromPercent(float percent, bool inY)
	{
		Vector2 offset = scrollOffset;
		if (inY)
			offset.y = (1 - Mathf.Clamp01(percent)) * scrollRange.y;
		else
			offset.x = (1 - Mathf.Clamp01(percent)) * scrollRange.x;
		MoveTo(offset);
	}

	void SetStart()
	{
		if (!startSet && scrollObject != null)
		{
			startPosition = scrollObject.position;
			startSet = true;
		}
	}

	void MoveTo(Vector2 offset)
	{
		SetStart();
		scrollOffset.x = Mathf.Clamp(offset.x, 0, scrollRange.x);
		scrollOffset.y = Mathf.Clamp(offset.y, 0, scrollRange.y);
		currentScrollPercent.x = scrollRange.x > 0 ? scrollOffset.x / scrollRange.x : 0;
		currentScrollPercent.y = scrollRange.y > 0 ? scrollOffset.y / scrollRange.y : 0;
		if (scrollObject != null)
			scrollObject.position = startPosition + new Vector3(-scrollOffset.x, scrollOffset.y, 0);
		for (int i = 0; i < onScrolled.Count; i++)
			if (onScrolled[i] != null)
				onScrolled[i].OnAction();
	}
}
