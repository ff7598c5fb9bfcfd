using UnityEngine;

/// <summary>
/// The flickering film overlay over the dogfight: while active it shows and jumps its texture to a
/// new random place every frame; inactive, it is hidden.
/// </summary>
[System.Serializable]
public class RandomOverlay : MonoBehaviour {

	public bool flickingActive = true;

	public virtual void Update() {
		renderer.enabled = flickingActive;
		if(flickingActive)
			renderer.material.mainTextureOffset = new Vector2(Random.Range(0f, 1f), Random.Range(0f, 1f));
	}
}
