using UnityEngine;
using System;

/// <summary>
/// Plays named frame-by-frame texture animations on a renderer. A looping animation plays until
/// another starts; any other ends on its last frame, and then nothing is playing.
/// </summary>
[System.Serializable]
public class TwoDAnimation : MonoBehaviour
{
	[System.Serializable]
	public class AnimationItem
	{
		public string name = string.Empty;
		public Texture[] frames = new Texture[0];
		public float framesPerSecond = 12f;
	}

	public Renderer targetRenderer;
	public AnimationItem[] animations = new AnimationItem[0];

	private AnimationItem playing;
	private bool looping;
	private float playTime;

	public virtual string GetAnimationPlaying()
	{
		return playing != null ? playing.name : string.Empty;
	}

	public virtual void StartAnimation(string animationName, bool loop)
	{
		playing = Array.Find(animations, a => a.name == animationName);
		looping = loop;
		playTime = 0f;
		if (playing != null)
			SetFrame(0);
	}

	public virtual void Update()
	{
		if (playing == null)
			return;
		playTime += Time.deltaTime;
		int frame = (int)(playTime * playing.framesPerSecond);
		if (frame >= playing.frames.Length)
		{
			if (!looping)
			{
				playing = null;
				return;
			}
			playTime = 0f;
			frame = 0;
		}
		SetFrame(frame);
	}

	private void SetFrame(int frame)
	{
		if (targetRenderer != null && frame < playing.frames.Length)
			targetRenderer.material.mainTexture = playing.frames[frame];
	}
}
