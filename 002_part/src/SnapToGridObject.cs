using UnityEngine;

/// <summary>
/// A level object that sits on a grid of snapObjectScale cells and is sized to targetSize in whole
/// cells, rounding up or down as scaleDirection says.
/// </summary>
[ExecuteInEditMode]
public class SnapToGridObject : MonoBehaviour {
	
	public enum ScaleDirection
	{
		UP,
		DOWN
	}
	
	public Vector3 targetSize = new Vector3();
	
	public ScaleDirection scaleDirection = ScaleDirection.UP;
	
	public Vector3 snapObjectScale = new Vector3(4,4,4);
	
	void Update () 
	{
		Vector3 pos = transform.position;
		Vector3 cell = snapObjectScale;
		transform.position = new Vector3(Snap(pos.x, cell.x), Snap(pos.y, cell.y), Snap(pos.z, cell.z));
		transform.localScale = new Vector3(Size(targetSize.x, cell.x), Size(targetSize.y, cell.y), Size(targetSize.z, cell.z));
	}
	
	private float Snap(float value, float cell)
	{
		return Mathf.RoundToInt(value / cell) * cell;
	}
	
	private float Size(float size, float cell)
	{
		double cells = size / cell;
		return (float)(scaleDirection == ScaleDirection.UP ? System.Math.Ceiling(cells) : System.Math.Floor(cells)) * cell;
	}
}
