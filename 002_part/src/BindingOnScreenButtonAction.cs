/*
 * Maps on-screen touch buttons to shared input flags on BindingTest: shoot and bomb copy the
 * button's currentlyOn, while pause only sets its flag to true. Update clears the shoot flag
 * whenever the game is not running, and resets a shoot button when its touch ends or is cancelled.
 * A dogfight scene is detected on enable and checked through DogfightController.GlobalSpeed
 * instead of the GameManager state.
 */
using UnityEngine;

[System.Serializable]
public class BindingOnScreenButtonAction : BaseAction
{
	[System.Serializable]
	public enum ButtonType
	{
		SHOOT,
		BOMB,
		PAUSE
	}

	public ButtonType buttonType = ButtonType.SHOOT;

	public GameManager LevelGameManager;

	public BaseAction shootingTexture;

	private float touchScanRestrict = 0;

	// Dogfight
	private bool isDogfightGame;
	/// <summary>
	/// currentlyOn as seen in the previous Update, used to detect a release.
	/// </summary>
	private bool lastUpdateCurrentlyOn;

	public override void Start() {
		// Every button clears all four flags, whatever its type.
		BindingTest.onScreenValue = new Vector2(0, 0);
		BindingTest.onScreenShoot = false;
		BindingTest.onScreenBomb = false;
		BindingTest.onScreenPause = false;
	}

	public override void OnDisable() {
		if (buttonType == ButtonType.SHOOT) {
			BindingTest.onScreenShoot = false;
		}
	}

	public override void OnApplicationFocus(bool focusStatus) {
		if (buttonType == ButtonType.SHOOT) {
			ResetState();
		}
	}

	public override void OnEnable() {
		ResetState();

		isDogfightGame = Application.loadedLevelName == "DogfightSceneMobile";
	}

	public virtual void ResetState() {
		if (buttonType == ButtonType.SHOOT) {
			BindingTest.onScreenShoot = false;
			if (shootingTexture != null) {
				shootingTexture.currentlyOn = false;
				shootingTexture.cancelled = true;
				// Runs the linked action with its off, cancelled state applied.
				shootingTexture.OnAction();
			}
		}
	}

	public override void Update()
	{
		// Ignore if no longer in game state, or if we're paused
		if (isDogfightGame) {
			if (DogfightController.GlobalSpeed == 0) {
				BindingTest.onScreenShoot = false;
				return;
			}
		} else if (LevelGameManager != null) {
			if (LevelGameManager.gameState != GameState.GAME) {
				BindingTest.onScreenShoot = false;
				return;
			}
		}

		// Release edge: on last frame, off now.
		if ((!this.currentlyOn) && (this.lastUpdateCurrentlyOn)) {
			ResetState();
		}

		if (this.cancelled) {
			ResetState();
		}

		this.lastUpdateCurrentlyOn = this.currentlyOn;
	}

	public override void OnAction()
	{
		// On cancelled
		if(this.cancelled) {
			// A cancelled touch is off, so the switch below clears the flag.
			ResetState();
			this.currentlyOn = false;
		}

		switch(buttonType) {
			case ButtonType.SHOOT:
				BindingTest.onScreenShoot = currentlyOn;
				break;

			case ButtonType.BOMB:
				BindingTest.onScreenBomb = currentlyOn;
				break;

			case ButtonType.PAUSE:
				// Just need to activate pause
				BindingTest.onScreenPause = true;
				break;
		}
	}

}
