using UnityEngine;

/// <summary>
/// Keeps an object at a point of the main camera's view (viewport 0-1) on the chosen axes, at its
/// own depth, so it holds its place on screens of any shape; the other axis is left as laid out.
/// </summary>
[System.Serializable]
public class MoveToScreen : MonoBehaviour
{
	public Vector2 viewportPoint = new Vector2(0.5f, 0.5f);
	public bool moveX = true;
	public bool moveY = false;

	public virtual void Start()
	{
		ForceUpdatePoss();
	}

	public virtual void ForceUpdatePoss()
	{
		Camera cam = Camera.main;
		if (cam == null)
			return;
		float distance = cam.WorldToViewportPoint(transform.position).z;
		Vector3 point = cam.ViewportToWorldPoint(new Vector3(viewportPoint.x, viewportPoint.y, distance));
		Vector3 position = transform.position;
		if (moveX)
			position.x = point.x;
		if (moveY)
			position.y = point.y;
		transform.position = position;
	}
}
