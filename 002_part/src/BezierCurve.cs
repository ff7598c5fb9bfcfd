/*
 * Evaluates a Bézier curve at parameter t by de Casteljau's method. CasteljauBezier keeps
 * replacing the control points with the interpolations of each neighbouring pair until only two
 * remain. It returns the point at t on that last segment together with the segment's two ends,
 * which lie on the curve's tangent at that point.
 */
using UnityEngine;

[System.Serializable]
public struct CasteljauPoint {
	public Vector3 point;
	public Vector3 lineP1;
	public Vector3 lineP2;
}

[System.Serializable]
public class BezierCurve : MonoBehaviour {

	public static CasteljauPoint CasteljauBezier(System.Collections.Generic.List<Vector3> points, float t) {
		// Fewer than two points gives a result with all three vectors at zero.
		if(points.Count < 2){
                        CasteljauPoint cp = new CasteljauPoint();
                        cp.point = new Vector3();
                        cp.lineP1 = new Vector3();
                        cp.lineP2 = new Vector3();
                        return cp;
		}else if(points.Count == 2) {
                        CasteljauPoint cp = new CasteljauPoint();
                        cp.point = LinearInterpolate(points[0], points[1], t);
                        cp.lineP1 = points[0];
                        cp.lineP2 = points[1];
			return cp;
		} else {
			System.Collections.Generic.List<Vector3> nextPoints = new System.Collections.Generic.List<Vector3>();
			for(int i = 1; i < points.Count; ++i)	
				nextPoints.Add(LinearInterpolate(points[i-1], points[i], t));
			return CasteljauBezier(nextPoints, t);
		}
	}
	
	private static Vector3 LinearInterpolate(Vector3 p1, Vector3 p2, float t){
		Vector3 v = new Vector3();
		v.x = p1.x + (p2.x - p1.x) * t;	
		v.y = p1.y + (p2.y - p1.y) * t;	
		v.z = p1.z + (p2.z - p1.z) * t;	
		return v;
	}
}
