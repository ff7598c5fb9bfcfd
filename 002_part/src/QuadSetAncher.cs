using UnityEngine;

/// <summary>
/// Places a quad (1 unit square, scaled) so that its point quadAnchor (0-1 across the quad) sits
/// on the main camera's viewport point screenAnchor, at the quad's depth; for example the top
/// middle of a list background held to the top middle of the screen as it grows.
/// </summary>
[System.Serializable]
public class QuadSetAncher : MonoBehaviour
{
	public Vector2 quadAnchor = new Vector2(0.5f, 1f);
	public Vector2 screenAnchor = new Vector2(0.5f, 1f);

	public virtual void Start()
	{
		UpdatePosition();
	}

	public virtual void UpdatePosition()
	{
		Camera cam = Camera.main;
		if (cam == null)
			return;
		float distance = cam.WorldToViewportPoint(transform.position).z;
		Vector3 point = cam.ViewportToWorldPoint(new Vector3(screenAnchor.x, screenAnchor.y, distance));
		Vector3 size = transform.lossyScale;
		transform.position = point + new Vector3((0.5f - quadAnchor.x) * size.x, (0.5f - quadAnchor.y) * size.y, 0f);
	}
}
