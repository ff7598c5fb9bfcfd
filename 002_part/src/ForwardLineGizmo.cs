/*
 * Draws a scene-view gizmo line from this object along its forward axis, 10 units long by default.
 */
using System;
using UnityEngine;

[Serializable()]
public class ForwardLineGizmo : MonoBehaviour {
	public Color colour;
	public float disance;
	
	public ForwardLineGizmo() {
		colour = Color.red;
		disance = 10;
	}
	
	public void OnDrawGizmos () {
		Gizmos.color = colour;
		Gizmos.DrawLine( transform.position, transform.position+transform.forward*disance );
	}
}
