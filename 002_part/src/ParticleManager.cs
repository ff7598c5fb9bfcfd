using UnityEngine;

/// <summary>
/// Spawns particle effects kept as prefabs under Resources, by name.
/// </summary>
public static class ParticleManager {
	
	/// <summary>
	/// Returns the new effect, or null when no prefab has that name.
	/// </summary>
	public static GameObject RequestPartical(string particalName, Vector3 position, Quaternion rotation) {
		GameObject prefab = (GameObject)Resources.Load(particalName, typeof(GameObject));
		if(prefab == null) {
			return null;
		}
		return (GameObject)Object.Instantiate(prefab, position, rotation);
	}
}
