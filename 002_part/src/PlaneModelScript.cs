/*
 * Holds inspector references for a plane's sounds, falling and spinning models, fall angles, spin
 * speed and gun transforms; it has no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class PlaneModelScript : MonoBehaviour {
	
	public AudioClip PlaneGoingDownSound;
	public AudioClip PlaneEngine;
	public Transform FallyModel;
	public Transform SpinnyModel;
	public bool StartedFall;
	public float StartAngleFall;
	public float CurrentAngleFall;
	public float SpinSpeed;
	public Transform [] Guns;

	public virtual void Start() {
	}


}
