using UnityEngine;

/// <summary>
/// Where a GUITextExp's text sits on its point, in TextAnchor's order: the row, then left,
/// centre or right.
/// </summary>
public enum TextPosition
{
	UpperLeft,
	UpperCenter,
	UpperRight,
	MiddleLeft,
	MiddleCenter,
	MiddleRight,
	LowerLeft,
	LowerCenter,
	LowerRight
}
