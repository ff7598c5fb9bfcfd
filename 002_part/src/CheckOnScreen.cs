/*
 * Tests whether a world point falls inside a camera's viewport, widened on every side by a margin
 * in viewport units. The detailed variant also returns the viewport coordinates it tested.
 */
using System;
using UnityEngine;

[Serializable()]
public class DetailedOnScreenData {
	public bool onScreen;
	public Vector3 point;
}

[Serializable()]
public class CheckOnScreen : MonoBehaviour {
	static public bool IsOnScreen ( Camera cam, Vector3 point, float excessMargine ) {
		Vector3 viewportPoint = cam.WorldToViewportPoint(point);
		// With a margin of 0.1, x and y from -0.1 to 1.1 count as on screen. Only x and y are
		// compared, so z is ignored.
		return viewportPoint.x < (0-excessMargine) || viewportPoint.x > (1+excessMargine) || viewportPoint.y < (0-excessMargine) || viewportPoint.y > (1+excessMargine) ? false : true;
	}
	
	static public DetailedOnScreenData CheckOnScreenDetailedReturn ( Camera cam, Vector3 point, float excessMargine ) {
		DetailedOnScreenData result = new DetailedOnScreenData();
		result.point = cam.WorldToViewportPoint(point);
		result.onScreen = result.point.x < (0-excessMargine) || result.point.x > (1+excessMargine) || result.point.y < (0-excessMargine) || result.point.y > (1+excessMargine) ? false : true;
		return result;
	}
}
