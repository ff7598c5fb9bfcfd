using UnityEngine;

/// <summary>
/// Fades a cover object in (to opaque) or out (to clear) over fadeTime. fadeInCallBack runs once
/// when a fade in completes, while the cover hides what is behind it; the cover is hidden when
/// clear.
/// </summary>
[System.Serializable]
public class ObjectFadeManager : MonoBehaviour
{
	public Renderer fadeRenderer;
	public float fadeTime = 0.5f;
	public BasicDelegates.BlankDelegate fadeInCallBack;

	private float alpha;
	private float target;

	public virtual void FadeIn()
	{
		target = 1f;
		SetAlpha(alpha);
	}

	public virtual void FadeOut()
	{
		target = 0f;
	}

	public virtual void Update()
	{
		if (alpha == target) return;
		alpha = Mathf.Clamp01(alpha + (target > alpha ? 1f : -1f) * Time.deltaTime / Mathf.Max(fadeTime, 0.0001f));
		SetAlpha(alpha);
		if (alpha == 1f && target == 1f && fadeInCallBack != null)
		{
			BasicDelegates.BlankDelegate callBack = fadeInCallBack;
			fadeInCallBack = null;
			callBack();
		}
	}

	private void SetAlpha(float value)
	{
		if (fadeRenderer == null) return;
		fadeRenderer.gameObject.SetActive(value > 0f || target > 0f);
		Color color = fadeRenderer.material.color;
		color.a = value;
		fadeRenderer.material.color = color;
	}
}
