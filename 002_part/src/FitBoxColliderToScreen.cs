/*
 * Sizes a box collider to a fraction of the camera's visible area, in edit mode as well. It
 * recomputes only when targetSize differs from the last size it applied.
 */
using System;
using UnityEngine;

[Serializable()]
[RequireComponent(typeof(BoxCollider ))]
[ExecuteInEditMode]
public class FitBoxColliderToScreen : MonoBehaviour {
	public	Camera targetCamera;
	public	BoxCollider targetCollider;
	
	public Vector2 targetSize;
	/// <summary>
	/// Starts at (-1,-1), so the first call does the sizing for any ordinary targetSize.
	/// </summary>
	private Vector2 lastTargetSize;
	
	public FitBoxColliderToScreen() {
		targetSize = new Vector2( 1, 1 );
		lastTargetSize = new Vector2( -1, -1 );
	}
	
	public void Start () {
		SetBoxColliderSize();
	}
	
	public void Update () {
		SetBoxColliderSize();
	}
	
	public void SetBoxColliderSize () {
		if( lastTargetSize == targetSize ) return;
		if( targetCollider == null ) targetCollider = GetComponent< BoxCollider >();
		// lastTargetSize is left unchanged when the camera or collider is missing, so the next
		// frame tries again.
		if( targetCamera == null || targetCollider == null ) return;
		
		Vector2 leftBottomAcr = targetCamera.ViewportToWorldPoint(new Vector3(0,0,0));
		Vector2 rightTopAcr = targetCamera.ViewportToWorldPoint(new Vector3(1,1,0));

		// Width is the horizontal distance between the viewport's bottom-left and top-right world
		// corners, times targetSize.x. A view 20 units wide with targetSize.x of 0.5 gives a width
		// of 10.
		var width = Vector2.Distance( new Vector2(leftBottomAcr.x,0), new Vector2(rightTopAcr.x,0) )*targetSize.x;
		
		var scale = targetCollider.size;
		targetCollider.size = scale = new Vector3( width, scale.y, scale.z );
		
		var height = Vector2.Distance( new Vector2(0,leftBottomAcr.y), new Vector2(0,rightTopAcr.y) )*targetSize.y;
		
		var scale2 = targetCollider.size;
		targetCollider.size = scale2 = new Vector3( scale2.x, height, scale2.z );
		
		lastTargetSize = targetSize;
	}
}
