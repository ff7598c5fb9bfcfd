using UnityEngine;

/// <summary>
/// Fades the text camera's backdrop in while OnOff and out otherwise; CurrentFadeVar runs from 0
/// (gone) to 1 at FadeSpeed a second.
/// </summary>
[System.Serializable]
public class NewTextControl : MonoBehaviour {

	public bool OnOff;
	public float CurrentFadeVar;
	public float FadeSpeed = 2;
	public Renderer Backdrop;

	public virtual void Update() {
		CurrentFadeVar = Mathf.Clamp01(CurrentFadeVar + (OnOff ? 1 : -1) * FadeSpeed * Time.deltaTime);
		if(Backdrop != null) {
			Color c = Backdrop.material.color;
			c.a = CurrentFadeVar;
			Backdrop.material.color = c;
		}
	}
}
