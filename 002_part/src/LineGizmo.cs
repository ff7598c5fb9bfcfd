/*
 * Draws a scene-view gizmo line from this object to nextPoint when one is set, so objects can be
 * chained into a visible path.
 */
using System;
using UnityEngine;

[Serializable()]
public class LineGizmo : MonoBehaviour {
	public	Color colour;
	public	Transform nextPoint;
	
	public LineGizmo() {
		colour = Color.red;
	}
	
	public void OnDrawGizmos () {
		if( nextPoint != null ) {
	   		Gizmos.color = colour;
	   		Gizmos.DrawLine(transform.position, nextPoint.transform.position);
   		}
	}
}
