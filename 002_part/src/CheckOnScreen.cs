using System;
using UnityEngine;

[Serializable()]
public class DetailedOnScreenData {
	public bool onScreen;
	public Vector3 point;
}

[Serializable()]
public class CheckOnScreen : MonoBehaviour {
	/// <summary>
	/// Within the viewport's 0..1 range on x and y, widened by excessMargine on each side; a margin
	/// of 0.1 accepts -0.1..1.1. Depth z is not tested.
	/// </summary>
	static public bool bt ( Camera cam, Vector3 point, float excessMargine ) {
		Vector3 interior = cam.WorldToViewportPoint(point);
		return interior.x < (0-excessMargine) || interior.x > (1+excessMargine) || interior.y < (0-excessMargine) || interior.y > (1+excessMargine) ? false : true;
	}
	
	/// <summary>
	/// Same test, but also returns the viewport point for callers that need it.
	/// </summary>
	static public DetailedOnScreenData CheckOnScreenDetailedReturn ( Camera cam, Vector3 point, float excessMargine ) {
		DetailedOnScreenData interior = new DetailedOnScreenData();
		interior.point = cam.WorldToViewportPoint(point);
		interior.onScreen = interior.point.x < (0-excessMargine) || interior.point.x > (1+excessMargine) || interior.point.y < (0-excessMargine) || interior.point.y > (1+excessMargine) ? false : true;
		return interior;
	}
}
