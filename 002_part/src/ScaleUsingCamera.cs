using UnityEngine;

/// <summary>
/// Scales a quad so that its texture, originalTextureSize pixels big, shows at the size it has on
/// the menus' 576-pixel-high design screen, fitted to the main camera's view height at the quad.
/// </summary>
[System.Serializable]
public class ScaleUsingCamera : MonoBehaviour
{
	public Vector2 originalTextureSize = new Vector2(1024f, 576f);

	const float designHeight = 576f;

	public virtual void LateUpdate()
	{
		UpdateScale();
	}

	public virtual void UpdateScale()
	{
		Camera cam = Camera.main;
		if (cam == null) return;
		float distance = cam.WorldToViewportPoint(transform.position).z;
		float viewHeight = Vector3.Distance(cam.ViewportToWorldPoint(new Vector3(0f, 0f, distance)), cam.ViewportToWorldPoint(new Vector3(0f, 1f, distance)));
		float unitsPerPixel = viewHeight / designHeight;
		transform.localScale = new Vector3(originalTextureSize.x * unitsPerPixel, originalTextureSize.y * unitsPerPixel, transform.localScale.z);
	}
}
