using UnityEngine;

/// <summary>
/// Runs a strafing or bombing level: the intro screen, pause and resume, and the player.
/// </summary>
[System.Serializable]
public class GameManager : MonoBehaviour {
	
	private static GameManager instance;
	
	public GameState gameState = GameState.INTRO;
	
	public Transform playerTrans;
	
	public static GameManager GetInstance() {
		return instance;
	}
	
	public virtual void Awake() {
		instance = this;
	}
	
	public virtual void Start() {
		if(this.playerTrans == null) {
			StrafePlayerControl player = (StrafePlayerControl)GameObject.FindObjectOfType(typeof(StrafePlayerControl));
			if(player != null) {
				this.playerTrans = player.transform;
			}
		}
	}
	
	public virtual void Update() {
		BindingTest.UpdateButtonBits();
		// The pause input toggles between play and pause; it does nothing on the intro screen.
		if(this.gameState != GameState.INTRO && BindingTest.ButtonDownGet(InputRequest.PAUSE)) {
			this.gameState = (this.gameState == GameState.PAUSED) ? GameState.GAME : GameState.PAUSED;
		}
	}
	
	/// <summary>
	/// True on the intro screen and while paused.
	/// </summary>
	public virtual bool GetPaused() {
		return this.gameState != GameState.GAME;
	}
	
	/// <summary>
	/// True only while paused: the intro screen does not count, so the level moves behind it.
	/// </summary>
	public virtual bool GetIntroExcludedsPaused() {
		return this.gameState == GameState.PAUSED;
	}
	
	/// <summary>
	/// Called when the intro screen is dismissed; starts play.
	/// </summary>
	public virtual void FlickScreenContinue() {
		if(this.gameState == GameState.INTRO) {
			this.gameState = GameState.GAME;
		}
	}
}
