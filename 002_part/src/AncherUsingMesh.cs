/*
 * Positions this object, in edit mode too, at a fractional point across targetMesh's world bounds,
 * measured from parentTrans's position. Start and each Update call CalculateBounds, which
 * recomputes only when ancherPos differs from the last value applied.
 */
using UnityEngine;


[System.Serializable]
[ExecuteInEditMode]
public class AncherUsingMesh : MonoBehaviour {

	public MeshRenderer targetMesh;
	public Transform parentTrans;
	public Vector2 ancherPos = new Vector2(0.5f, 0.5f);

	Vector2 lastAncherPos = new Vector2(-1, -1);

	// Use this for initialization
	public virtual void Start () {
	
		CalculateBounds();
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		CalculateBounds();
	}
	
	public virtual void CalculateBounds () {

		if(lastAncherPos == ancherPos)
			return;

		if(!targetMesh || !parentTrans)
			return;


		if(parentTrans == transform)
			return;

		// Anchor 0 gives the parent x minus half the width; e.g. parent x 2, width 4, anchor 0.5
		// gives 2 - 2 + 2 = 2.
		float x = (parentTrans.position.x - (targetMesh.bounds.extents.x)) + ((targetMesh.bounds.size.x * ancherPos.x));

			Vector3 newPos = transform.position;
			newPos.x = x;
		transform.position = newPos;



		float y = (parentTrans.position.y - (targetMesh.bounds.extents.y)) + ((targetMesh.bounds.size.y * ancherPos.y));


		Vector3 newPos2 = transform.position;
		newPos2.y = y;
		transform.position = newPos2;

		lastAncherPos = ancherPos;
	}
}
