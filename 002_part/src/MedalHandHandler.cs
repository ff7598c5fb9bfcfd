/*
 * Animates a hand that carries a medal forward, plays a placing animation, then returns empty,
 * leaving the medal behind. SetupHand picks the medal's texture and caption from
 * MedalGet.MedalGotType and puts the medal back in the hand. SetStartMovement then starts the run,
 * and Update steps a WAITING, FORWARD, PLACING, BACK, DONE state machine each frame. SetupHand
 * resets the state to WAITING, so it must run before SetStartMovement.
 */
using System;
using UnityEngine;

[Serializable]
public class MedalHandHandler : MonoBehaviour {
	
	public Transform handTarget;
	public Transform startPoint;
	public Transform endPoint;
	public AnimationCurve movementCurve;
	public float handMovementTime;
	/// <summary>
	/// Counts up from 0 to handMovementTime going forward, then back down to 0 on the return.
	/// </summary>
	private float currenthandMovementTime;
	public string animationName;
	public TwoDAnimation animatorManager;
	public Transform medalRoot;
	public Transform medalAttachPoint;
	public Transform handAttachPoint;
	public Renderer medalRenderer;
	public Texture2D militaryCrossTexture;
	public Texture2D croixDeGuerreTexture;
	public Texture2D distinguishedServiceTexture;
	public Texture2D legionDeHonourTexture;
	public Texture2D victoriaCrossTexture;
	public string militaryCrossText;
	public string croixDeGuerreText;
	public string distinguishedServiceText;
	public string legionDeHonourText;
	public string victoriaCrossText;
	public TextMesh medalNameText;
	public CurrntState currntState;

	public MedalHandHandler() {
		this.movementCurve = new AnimationCurve();
		this.animationName = string.Empty;
		this.militaryCrossText = string.Empty;
		this.croixDeGuerreText = string.Empty;
		this.distinguishedServiceText = string.Empty;
		this.legionDeHonourText = string.Empty;
		this.victoriaCrossText = string.Empty;
		this.currntState = CurrntState.WAITING;
	}

	public virtual void SetupHand()
	{
		// Types 1 to 5 map to the five textures. Any other value leaves the current texture
		// unchanged.
		int medalGotType = MedalGet.MedalGotType;
		if (medalGotType == 1) {
			this.SetMedalTexture(this.militaryCrossTexture);
		} else if (medalGotType == 2) {
			this.SetMedalTexture(this.croixDeGuerreTexture);
		} else if (medalGotType == 3) {
			this.SetMedalTexture(this.distinguishedServiceTexture);
		} else if (medalGotType == 4) {
			this.SetMedalTexture(this.legionDeHonourTexture);
		} else if (medalGotType == 5) {
			this.SetMedalTexture(this.victoriaCrossTexture);
		}
		if (this.medalRoot != null && this.handAttachPoint != null) {
			// The medal rides on the hand until placing ends.
			this.medalRoot.parent = this.handAttachPoint;
			this.medalRoot.localPosition = Vector3.zero;
		}
		this.currenthandMovementTime = 0f;
		this.currntState = CurrntState.WAITING;
		this.SetMedalText();
	}

	public virtual void SetStartMovement()
	{
		// Out-of-range types leave the hand in WAITING, so nothing moves.
		if (MedalGet.MedalGotType > 0 && MedalGet.MedalGotType <= 5) {
			this.currntState = CurrntState.FORWARD;
		}
	}

	private void Update()
	{
		CurrntState state = this.currntState;
		if (state != CurrntState.WAITING) {
			if (state != CurrntState.FORWARD) {
				if (state != CurrntState.PLACING) {
					if (state != CurrntState.BACK) {
						if (state != CurrntState.DONE) {
						}
					} else {
						// The return reuses the forward curve with time running backwards. With
						// handMovementTime 2, a time of 0.5 gives 0.25 on both legs.
						this.currenthandMovementTime = this.currenthandMovementTime - Time.deltaTime;
						this.handTarget.position = Vector3.Lerp(this.startPoint.position, this.endPoint.position, this.movementCurve.Evaluate(Mathf.InverseLerp(0f, this.handMovementTime, this.currenthandMovementTime)));
						if (this.currenthandMovementTime <= 0f) {
							this.currntState = CurrntState.DONE;
						}
					}
				} else if (this.animatorManager != null && this.animatorManager.GetAnimationPlaying().Length == 0) {
					this.currntState = CurrntState.BACK;
					if (this.medalRoot != null && this.medalAttachPoint != null) {
						// Reparenting leaves the medal at its attach point while the hand moves
						// back.
						this.medalRoot.parent = this.medalAttachPoint;
					}
				}
			} else {
				this.currenthandMovementTime = this.currenthandMovementTime + Time.deltaTime;
				this.handTarget.position = Vector3.Lerp(this.startPoint.position, this.endPoint.position, this.movementCurve.Evaluate(Mathf.InverseLerp(0f, this.handMovementTime, this.currenthandMovementTime)));
				// The placing animation starts on the frame the hand reaches its end point.
				if (this.currenthandMovementTime >= this.handMovementTime) {
					this.currntState = CurrntState.PLACING;
					if (this.animatorManager != null) {
						this.animatorManager.StartAnimation(this.animationName, false);
					}
				}
			}
		}
	}

	private void SetMedalTexture(Texture2D texture)
	{
		// The texture is skipped when the renderer, its material or the texture is missing.
		if (this.medalRenderer != null && texture != null && this.medalRenderer.material != null) {
			this.medalRenderer.material.mainTexture = texture;
		}
	}

	public virtual void SetMedalText()
	{
		if (this.medalNameText != null) {
			// Cleared first, so a type outside 1 to 5 shows no caption.
			this.medalNameText.text = string.Empty;
			int medalGotType = MedalGet.MedalGotType;
			if (medalGotType == 1) {
				this.medalNameText.text = this.militaryCrossText;
			} else if (medalGotType == 2) {
				this.medalNameText.text = this.croixDeGuerreText;
			} else if (medalGotType == 3) {
				this.medalNameText.text = this.distinguishedServiceText;
			} else if (medalGotType == 4) {
				this.medalNameText.text = this.legionDeHonourText;
			} else if (medalGotType == 5) {
				this.medalNameText.text = this.victoriaCrossText;
			}
		}
	}

	public virtual void Main()
	{
	}

}
