// Stand-in for the Unity engine's colliders, ray casts, layers and cameras: rays hit BoxColliders,
// and a Camera converts between screen, viewport and world points.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Lets rays find BoxColliders on active objects in the chosen layers. A camera maps points
	/// between screen, viewport and world space through its own camera space.
	/// </summary>
	public class Collider : Component
	{
		/// <summary>
		/// In this stub a plain Collider is never hit and only BoxCollider answers, unlike Unity,
		/// where sphere, capsule and mesh colliders take ray casts too.
		/// </summary>
		public virtual bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { hitInfo = new RaycastHit(); return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		public override bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Matrix4x4 toLocal = transform.worldToLocalMatrix;
			Vector3 o = toLocal.MultiplyPoint3x4(ray.origin);
			Vector3 d = toLocal.MultiplyVector(ray.direction);
			Vector3 min = center - size * 0.5f, max = center + size * 0.5f;
			float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
				if (Mathf.Abs(di) < 1e-9f) { if (oi < lo || oi > hi) return false; continue; }
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				tMin = Mathf.Max(tMin, t1); tMax = Mathf.Min(tMax, t2);
				if (tMin > tMax) return false;
			}
			// As in Unity, a ray that starts inside the box does not hit it.
			if (tMin < 0) return false;
			Vector3 local = o + d * tMin;
			Vector3 point = transform.localToWorldMatrix.MultiplyPoint3x4(local);
			float dist = Vector3.Distance(ray.origin, point);
			if (dist > distance) return false;
			hitInfo = new RaycastHit { point = point, distance = dist, collider = this };
			return true;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct LayerMask
	{
		static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Input" };
		public static int NameToLayer(string layerName) { return System.Array.IndexOf(layers, layerName); }
		public static string LayerToName(int layer) { return layer >= 0 && layer < layers.Length ? layers[layer] : ""; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;

		static IEnumerable<RaycastHit> Hits(Ray ray, float distance, int layerMask)
		{
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>())
			{
				RaycastHit hit;
				if (((1 << c.gameObject.layer) & layerMask) != 0 && c.Raycast(ray, out hit, distance)) yield return hit;
			}
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit[] hits = Hits(ray, distance, layerMask).OrderBy(h => h.distance).ToArray();
			hitInfo = hits.FirstOrDefault();
			return hits.Length > 0;
		}
		public static RaycastHit[] RaycastAll(Ray ray, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return Hits(ray, distance, layerMask).ToArray();
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			get { return (Camera)Object.FindObjectsOfType(typeof(Camera)).FirstOrDefault(c => ((Camera)c).tag == "MainCamera"); }
		}
		public float aspect { get { return pixelWidth / pixelHeight; } }
		public float pixelWidth { get { return Screen.width; } }
		public float pixelHeight { get { return Screen.height; } }

		// Camera space here: x right, y up, z forward (the distance from the camera).
		float HalfHeight(float z) { return orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
		Vector3 ViewportToCamera(Vector3 v)
		{
			float halfH = HalfHeight(v.z);
			return new Vector3((v.x * 2f - 1f) * halfH * aspect, (v.y * 2f - 1f) * halfH, v.z);
		}
		Vector3 CameraToViewport(Vector3 c)
		{
			float halfH = HalfHeight(c.z);
			return new Vector3(c.x / (halfH * aspect) * 0.5f + 0.5f, c.y / halfH * 0.5f + 0.5f, c.z);
		}
		Vector3 CameraToWorld(Vector3 c) { return transform.position + transform.rotation * c; }
		Vector3 WorldToCamera(Vector3 w) { return Quaternion.Inverse(transform.rotation) * (w - transform.position); }

		public Vector3 ViewportToWorldPoint(Vector3 position) { return CameraToWorld(ViewportToCamera(position)); }
		public Vector3 WorldToViewportPoint(Vector3 position) { return CameraToViewport(WorldToCamera(position)); }
		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z); }
		public Vector3 ViewportToScreenPoint(Vector3 v) { return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z); }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			if (orthographic) return new Ray(near, transform.forward);
			return new Ray(transform.position, near - transform.position);
		}
		public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
	}
}
