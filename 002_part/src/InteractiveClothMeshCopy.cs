/*
 * Makes a mesh follow a cloth simulation. At Start, each mesh vertex is bound to its nearest cloth
 * vertex with a fixed offset, and each frame the mesh vertices are rebuilt from the current cloth
 * vertices plus those offsets. Before that, each frame, the movement since Start of the cloth
 * vertex nearest the anchor is subtracted from every cloth vertex. Start must call
 * SetUpFollowPoints before SetUpMeshFollowPoints, because the second reads the vertices the first
 * stores.
 */
using System;
using UnityEngine;

[Serializable()]
class MeshFollowPoint {
	public int meshIndex;
	public int clothVertexIndex;
	public Vector3 positionAjust;
	
	public MeshFollowPoint() {
		meshIndex = -1;
		clothVertexIndex = -1;
		positionAjust = Vector3.zero;
	}
}

[Serializable()]
public class InteractiveClothMeshCopy : MonoBehaviour {
	public InteractiveCloth cloth;

	public Transform anchor;
	
	public MeshFilter targetMesh;

	private Vector3 rootPoint;

	private Vector3[] clothVerts = new Vector3[0];
	private Vector3[] ajustedClothVerts = new Vector3[0];
	private int closeIndex;
	
	private MeshFollowPoint[] targetMeshPoints = new MeshFollowPoint[0];
	private Vector3[] rawMeshPoints = new Vector3[0];

	private Matrix4x4 worldToClothMatrix;

	public void Start () {
		if( cloth == null || anchor == null || targetMesh == null ) return;
		
		SetUpFollowPoints();
		
		SetUpMeshFollowPoints();
	}
	
	public void Update () {
		if( cloth == null || anchor == null || targetMesh == null ) return;
		
		UpdateAjustedVerts();

		UpdateMeshFollowPoints();
	}
	
	private void SetUpMeshFollowPoints() {
		worldToClothMatrix.SetTRS( cloth.transform.position, cloth.transform.rotation, cloth.transform.localScale );
		worldToClothMatrix = worldToClothMatrix.inverse;

		// Cloth vertices go through the inverse of the cloth's position, rotation and scale before
		// they are compared with the mesh's vertex positions.
		for( int i = 0; i < ajustedClothVerts.Length; i++ ) ajustedClothVerts[i] = worldToClothMatrix.MultiplyPoint3x4( ajustedClothVerts[i] );
		
		rawMeshPoints = targetMesh.mesh.vertices;
		
		targetMeshPoints = new MeshFollowPoint[ rawMeshPoints.Length ];
		for( int i = 0; i < rawMeshPoints.Length; i++ ) {
			var meshPoint = new MeshFollowPoint();
			meshPoint.meshIndex = i;
			
			// Searches every cloth vertex for the nearest one. Only a strictly smaller distance
			// replaces the current pick, so a tie keeps the lower index.
			int closestIndex = 0;
			float closestDistance = -1;
			for( var j = 0; j < ajustedClothVerts.Length; j++ ) {
				if( closestDistance == -1 ) {
					closestIndex = j;
					closestDistance = Vector3.Distance( rawMeshPoints[i], ajustedClothVerts[j] );
				}else {
					var newDist = Vector3.Distance( rawMeshPoints[i], ajustedClothVerts[j] );
					if( newDist < closestDistance ) {
						closestIndex = j;
						closestDistance = newDist;
					}					
				}
			}
			
			meshPoint.clothVertexIndex = closestIndex;
			meshPoint.positionAjust = ajustedClothVerts[ meshPoint.clothVertexIndex ] - rawMeshPoints[i];
			
			targetMeshPoints[i] = meshPoint;
		}
	}
	
	private void UpdateMeshFollowPoints() {
		for( int i = 0; i < ajustedClothVerts.Length; i++ ) ajustedClothVerts[i] = worldToClothMatrix.MultiplyPoint3x4( ajustedClothVerts[i] );
		
		// Each mesh vertex becomes its bound cloth vertex plus the stored offset. The array is
		// then assigned back, because a mesh only changes when its vertices are set.
		for( int i = 0; i < targetMeshPoints.Length; i++ ) rawMeshPoints[i] = ajustedClothVerts[ targetMeshPoints[i].clothVertexIndex ] + targetMeshPoints[i].positionAjust;
		
		targetMesh.mesh.vertices = rawMeshPoints;
	}
	
	private void SetUpFollowPoints() {
		clothVerts = cloth.vertices;
		
		float closestDistance = -1;
		Vector3 anchorPoint = anchor.position;

		for( int i = 0; i < clothVerts.Length; i++ ) {
			if( closestDistance == -1 ) {
				closestDistance = Vector3.Distance( clothVerts[i], anchorPoint );
				rootPoint = clothVerts[i];
				closeIndex = i;
			}
			else {
				var newDist = Vector3.Distance( clothVerts[i], anchorPoint );
				if( newDist < closestDistance ) {
					closestDistance = newDist;
					rootPoint = clothVerts[i];
					closeIndex = i;
				}
			}
		}

		ajustedClothVerts = clothVerts;
	}
	
	private void UpdateAjustedVerts() {
		clothVerts = cloth.vertices;
		
		// Example: a root vertex that started at (0,2,0) and now sits at (0,1.5,0) gives a drift
		// of (0,-0.5,0), so every vertex is raised by 0.5.
		Vector3 rootDrift = clothVerts[ closeIndex ] - rootPoint;
		
		for( int i = 0; i < clothVerts.Length; i++ )  ajustedClothVerts[i] = clothVerts[i] - rootDrift;
	}
}
