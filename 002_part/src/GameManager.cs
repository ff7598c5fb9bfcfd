using UnityEngine;

/// <summary>
/// Runs a strafing or bombing level: the intro screen, pause and resume, and the player. Play ends
/// when the player passes the layout's endPoint: the flight log follows, as after a dogfight; after
/// a flight school lesson, the commander, as after the dogfight lesson.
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
		// As the dogfight does (its match type 1), so that the mission's record
		// (ScoreCalc.SaveandReset) holds this flight alone; a lesson is not recorded.
		if(!ZenraviaScenes.TutorialEngaged) {
			ScoreCalc.SetupMatch(Diary.GetMissionType() + 1);
		}
	}
	
	public virtual void Update() {
		BindingTest.UpdateButtonBits();
		// The pause input toggles between play and pause; it does nothing on the intro screen.
		if(this.gameState != GameState.INTRO && BindingTest.ButtonDownGet(InputRequest.PAUSE)) {
			this.gameState = (this.gameState == GameState.PAUSED) ? GameState.GAME : GameState.PAUSED;
		}
		LevelBlockManager level = LevelBlockManager.GetInstance();
		if(this.gameState == GameState.GAME && this.playerTrans != null && level != null) {
			LevelLayoutData layout = level.levelData;
			if(Vector3.Dot(this.playerTrans.position - layout.endPoint, layout.endPoint - layout.startPoint) >= 0) {
				BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
				if(ZenraviaScenes.TutorialEngaged) {
					// The lesson is won when its targets are destroyed.
					ZenraviaScenes.WinLose = Application.loadedLevelName == "Bombing" ? ScoreCalcBombing.WonOrNot() : ScoreCalcStrafing.Success();
					if(GlobalVars.BuildDevice() == buildDevices.Mobile) {
						MobileMenuManager.loadMenu = "Zenravia Page";
						Application.LoadLevel("Mobile Menu");
					} else {
						Loading.LoadLevel("ZenraviaScenes");
					}
				} else if(GlobalVars.BuildDevice() == buildDevices.Mobile) {
					MobileMenuManager.loadMenu = "Flight Log";
					Application.LoadLevel("Mobile Menu");
				} else {
					Application.LoadLevel("EndLvlScene");
				}
			}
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
