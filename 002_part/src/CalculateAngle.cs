using UnityEngine;

[System.Serializable]
public class CalculateAngle : MonoBehaviour {

	//http://www.dummies.com/how-to/content/how-to-calculate-an-angle-using-vector-algebra.html

	//Radians
	public static float CalclulateAngleRad(Vector3 origin, Vector3 point1, Vector3 point2) {

		Vector3 OA = point2 - origin;
		Vector3 OB = point1 - origin;
		OA = OA.normalized;
		OB = OB.normalized;
		// Rounding can take the dot of two unit vectors just past 1 or -1, where Acos has no value.
		return Mathf.Acos(Mathf.Clamp(Vector3.Dot(OA,OB), -1, 1));
	}

	//Degrees
	public static float CalclulateAngleDeg(Vector3 origin, Vector3 point1, Vector3 point2) {
		float angle = CalclulateAngleRad(origin, point1, point2);

		// Converts radians to degrees. Example: pi/2 gives 90.
		angle = 360 / (2 * Mathf.PI) * angle;

		return angle;
	}
}
