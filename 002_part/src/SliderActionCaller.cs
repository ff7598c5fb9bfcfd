using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A slider bar: a touch that starts on the collider sets the value (0 at startPoint, 1 at
/// endPoint) from where it is, and the knob is placed along the bar. Changes made by the player
/// (touch, IncrenentSliderValue) call onSliderChanged; SetSliderValue only sets the value, so two
/// linked controls do not call each other back.
/// </summary>
[Serializable]
public class SliderActionCaller : BaseCaller
{
	public Camera sliderCamera;
	public Transform startPoint;
	public Transform endPoint;
	public Transform sliderKnob;
	public List<BaseAction> onSliderChanged = new List<BaseAction>();
	double sliderValue = 0;

	public override void CallerUpdate()
	{
		if (sliderCamera == null || startPoint == null || endPoint == null)
			return;
		for (int i = 0; i < inputReciver.currentTouches.Count; i++)
		{
			CustomReciverTouch touch = inputReciver.currentTouches[i];
			if (touch.touchStartOnCollider && touch.update && touch.touchPhase != TouchPhase.Canceled)
			{
				// The touch is projected onto the bar from startPoint to endPoint.
				Vector3 bar = endPoint.position - startPoint.position;
				Vector3 point = sliderCamera.ScreenToWorldPoint(touch.position) - startPoint.position;
				bar.z = 0;
				point.z = 0;
				if (bar.sqrMagnitude == 0)
					return;
				double newValue = Mathf.Clamp01(Vector3.Dot(point, bar) / bar.sqrMagnitude);
				if (newValue != sliderValue)
				{
					SetSliderValue(newValue);
					CallSliderChanged();
				}
			}
		}
	}

	public virtual void SetSliderValue(double value)
	{
		sliderValue = Mathf.Clamp01((float)value);
		if (sliderKnob != null && startPoint != null && endPoint != null)
			sliderKnob.position = Vector3.Lerp(startPoint.position, endPoint.position, (float)sliderValue);
	}

	public virtual double GetSliderValue()
	{
		return sliderValue;
	}

	public virtual void IncrenentSliderValue(float amount)
	{
		SetSliderValue(sliderValue + amount);
		CallSliderChanged();
	}

	void CallSliderChanged()
	{
		for (int i = 0; i < onSliderChanged.Count; i++)
			if (onSliderChanged[i] != null)
				onSliderChanged[i].OnAction();
	}
}
