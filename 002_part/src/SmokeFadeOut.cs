using UnityEngine;

/// <summary>
/// Stops emitting new smoke once the object is at or below height 10.
/// </summary>
[System.Serializable]
public class SmokeFadeOut : MonoBehaviour {

	public ParticleSystem SmokeParticle;

	public virtual void Start() {
		
	}

	public virtual void Update() {
		if(transform.position.y <= 10)
		SmokeParticle.emissionRate=0;
	}



}
