using UnityEngine;

[ExecuteInEditMode]
public class AutoMovePosNegPoints : MonoBehaviour {

	public Transform negPos = null;
	private Vector3 lastPos = new Vector3();
	public Vector3 negAjust = new Vector3(-10,0,-10);
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// lastPos starts at zero, so an object left at the origin moves negPos only once it leaves
		// the origin. At (5,0,5), negPos goes to (-5,0,-5).
		if (negPos != null && lastPos != transform.localPosition)
		{
			negPos.localPosition = transform.localPosition + negAjust;
			lastPos = transform.localPosition;
		}
	}
}
