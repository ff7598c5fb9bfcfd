using UnityEngine;

/// <summary>
/// Runs in the editor too, so deleting a marker in the scene still fires removeCallBack.
/// </summary>
[ExecuteInEditMode]
public class LaneLocationMarker : MonoBehaviour {
	
	public BasicDelegates.BlankDelegate changeCallBack = null;

	/// <summary>
	/// Of the callback to be called when removed
	/// </summary>
	public BasicDelegates.GameObjectDelegate removeCallBack = null;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnDestroy()
	{
		// Null when nothing listens; the listener receives this marker's GameObject.
		if (removeCallBack != null)
			removeCallBack(gameObject);
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		Gizmos.DrawSphere(transform.position,0.5f);
	}
}
