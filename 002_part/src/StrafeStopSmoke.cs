using UnityEngine;

/// <summary>
/// Runs the smoke particle systems while smokeEnabled is set, and stops them once it is cleared.
/// </summary>
[System.Serializable]
public class StrafeStopSmoke : MonoBehaviour {
	
	public ParticleSystem[] smokeSystems = new ParticleSystem[0];
	
	public bool smokeEnabled = true;
	
	public virtual void Update() {
		foreach(ParticleSystem smoke in this.smokeSystems) {
			if(smoke != null && smoke.isPlaying != this.smokeEnabled) {
				if(this.smokeEnabled) {
					smoke.Play();
				} else {
					smoke.Stop();
				}
			}
		}
	}
}
