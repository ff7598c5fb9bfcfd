/*
 * Funeral screen that slides a gravestone from a start transform to an end transform. It writes
 * the selected pilot's rank and name on the stone and reveals the continue button only when the
 * slide ends. Leaving the screen commits the casualty data and saves.
 */
using System;
using UnityEngine;

[Serializable]
public class FuneralMenuHandle : MobileMenuHandle {
	
	public Transform graveStoneRoot;
	public Transform graveStoneStartPos;
	public Transform graveStoneEndPos;
	public float graveMovementTime;
	public AnimationCurve movementCurve;
	public TextMesh graveStoneText;
	public GameObject continueButton;
	/// <summary>
	/// Seconds elapsed in the slide; StartMenu resets it so the animation replays each time the
	/// menu opens.
	/// </summary>
	private float currentMovementTime;
	private bool done;

	public FuneralMenuHandle() {
		this.graveMovementTime = 3f;
		this.movementCurve = new AnimationCurve();
	}

	public override void StartMenu()
	{
		base.StartMenu();
		this.currentMovementTime = 0f;
		this.done = false;
		if (this.graveStoneText != null) {
			// Rank on the first line and name on the second, both for GlobalVars.PlayerSellected.
			this.graveStoneText.text = CharRec.GetPlayerRank(GlobalVars.PlayerSellected) + "\n" + CharRec.RequestSpecificName(GlobalVars.PlayerSellected);
		}
		if (this.continueButton != null) {
			// Hidden until Update finishes the slide.
			this.continueButton.SetActive(false);
		}
	}

	public override void EndMenu()
	{
		base.EndMenu();
		// Casualties are accepted before SaveCurrentData runs.
		CasualtiesStatics.AcceptAndSet();
		SaveLoadData.SaveCurrentData();
	}

	public override void Update()
	{
		if (this.done) {
			return;
		}
		// With the default 3 seconds, a time of 1.5 gives InverseLerp 0.5, and the curve value at
		// 0.5 sets the stone's place between the two transforms.
		if (this.currentMovementTime < this.graveMovementTime) {
			this.SetGravePosition(Mathf.InverseLerp(0f, this.graveMovementTime, this.currentMovementTime));
			this.currentMovementTime = this.currentMovementTime + Time.deltaTime;
		} else {
			// Snaps to the end point, since the last frame's time usually falls short of exactly
			// 1.
			this.SetGravePosition(1f);
			this.done = true;
			if (this.continueButton != null) {
				this.continueButton.SetActive(true);
			}
		}
	}

	private void SetGravePosition(float pos)
	{
		// The curve is sampled only in the 0..1 range.
		pos = Mathf.Clamp(pos, 0f, 1f);
		if (this.graveStoneRoot != null && this.graveStoneStartPos != null && this.graveStoneEndPos != null) {
			this.graveStoneRoot.position = Vector3.Lerp(this.graveStoneStartPos.position, this.graveStoneEndPos.position, this.movementCurve.Evaluate(pos));
		}
	}

}
