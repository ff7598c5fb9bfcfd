using UnityEngine;

/// <summary>
/// Sits on a plane's collider and tells it when it has run into the ground or anything else that
/// is not a plane.
/// </summary>
[System.Serializable]
public class ColliderScript : MonoBehaviour {

	public bool HitGround;

	public virtual void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag != "Player" && other.gameObject.tag != "Enemy")
			HitGround = true;
	}
}
