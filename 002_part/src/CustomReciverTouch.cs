/*
 * Touch record that also tracks whether it began on, and is now over, the receiver's collider.
 */
using System;

[Serializable]
public class CustomReciverTouch : CustomTouch
{
	public bool touchStartOnCollider;
	public bool currentlyOnCollider;
}
