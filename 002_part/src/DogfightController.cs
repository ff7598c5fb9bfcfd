/*
 * Runs one dogfight mission scene. Start resets the static match state and spawns the planes,
 * anti-air guns and balloons that the mission type calls for. Update then checks each frame
 * whether the objective is met or lost. Progress is held in the static OutputState, which other
 * scripts move through the static entry points such as ShotDown, PlayerKilled or OutOfMap.
 * EstablishFlickyScreen turns the current state into overlay text, end-of-level scoring and pause
 * effects, while OnGUI waits for a confirm input on each overlay and then resumes play or loads
 * the next scene.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]

public partial class DogfightController : MonoBehaviour
{
	public bool debugPause;
	public RandomOverlay overlayFlicker;

	//Mobile object store here
	public GameObject mobileControllObject;
	
	/// <summary>
	/// Set true by EstablishFlickyScreen on every frame that shows an end state (victory, failure,
	/// ditch, shot down or death). Start clears it because static fields keep their values across
	/// scene loads.
	/// </summary>
	[NonSerialized]
	public static bool LevelOver;
	/// <summary>
	/// Set true by PlayerDiedCut just before it loads the next scene after a death.
	/// </summary>
	[NonSerialized]
	public static bool LevelOverClearOutcome;
	
	/// <summary>
	/// Multiplier for the tutorial balloon's placement in SettupTutorial; at the default 10, a
	/// height of 60 becomes 600.
	/// </summary>
	[NonSerialized]
	public static float LevelSize = 10;
	/// <summary>
	/// Update sets this to 0 while paused or while any overlay is up, and to 1 during play. The
	/// plaque countdown is scaled by it, so that countdown stops while play is frozen.
	/// </summary>
	[NonSerialized]
	public static float GlobalSpeed = 1;
	
	/// <summary>
	/// Toggled by the pause input only during GamePlaying, and forced false by Update in every
	/// other state.
	/// </summary>
	[NonSerialized]
	public static bool Paused;
	public Transform PauseMenu;

	[NonSerialized]
	public static bool TutorialMission;
	public Textwrap3DObj ActiveTextObj;
	
	
	public bool DebugMode = true;

	public GameObject MainCam;
	
	public GameObject TextCam;
	public NewTextControl TextCamController;
	
	/// <summary>
	/// Current phase of the mission; it drives every branch in Update, EstablishFlickyScreen and
	/// OnGUI. Start sets it to GameIntro.
	/// </summary>
	[NonSerialized] public static OutputStates OutputState;
	
	[NonSerialized]
	public static int EnemyPlanesPoss;

	public Transform PlanePrefab;
	public Transform AntiAirPrefab;
	public Transform BalloonPrefab;

	[NonSerialized]
	public static  string [] AllyPlaneTypes;
	
	[NonSerialized]
	public static int AllyPlanePoss;
	
	[NonSerialized]
	public static bool OutOfBounds;
	
	/// <summary>
	/// Static and set true only by this initializer. OnGUI clears it on its first pass after input
	/// is allowed and skips the rest of that pass.
	/// </summary>
	[NonSerialized]
	public static bool WaitOneFrame = true;
	
	public VoiceOverManager voiceOver;
	
	public bool DebugInfo;
	
		
	
	[NonSerialized]
	public static bool WonTutorial;
	
	/// <summary>
	/// Counts down only outside GamePlaying and is reset to 0.5 during play, so each overlay
	/// ignores input for its first half second.
	/// </summary>
	public float allowInputTimer = 0.5f;
	/// <summary>
	/// Same pattern over 1 second; once it drops to 0 the continue prompt in OnGUI starts fading
	/// in.
	/// </summary>
	public float PleaseClickTiemr = 1;
	/// <summary>
	/// Number of entries in the cached ally target list, refreshed at the end of Start and on every
	/// Update.
	/// </summary>
	public int ExpectedAllyNBR;
	
	/// <summary>
	/// These three flags are cleared in Start and read by Update: BomberDestroyed wins
	/// StopEnemyBomberGettingPast, PlaneEsscaped fails StopEnemyGettingPast, and DefendeeKilled
	/// fails DefendBomber.
	/// </summary>
	[NonSerialized]
	public static bool BomberDestroyed;
	
	[NonSerialized]
	public static bool PlaneEsscaped;
	 
	[NonSerialized]
	public static bool DefendeeKilled;

	/// <summary>
	/// Seconds of unfrozen play that must pass before Update may hide the text camera.
	/// </summary>
	float timeTillPlaqueOver = 8;

	/// <summary>
	/// Caches filled by getTargets and pruned by tidyList.
	/// </summary>
	[NonSerialized]
	public static List<CurrentTarget>  CurrentTargetsAlly = new List<CurrentTarget>();
	[NonSerialized]
	public static List<CurrentTarget>  CurrentTargetsEnemy = new List<CurrentTarget>();
	
	/// <summary>
	/// Cleared in Start. TrainingMission reads it when the enemy list is empty to choose tutorial
	/// victory over loss.
	/// </summary>
	[NonSerialized]
	public static bool WasPlayerThatShotPlane;
	/// <summary>
	/// Per-instance latch so that the end-of-level scoring in EstablishFlickyScreen runs once,
	/// although that method is called every frame.
	/// </summary>
	bool LevelOverNow;

	/// <summary>
	/// Set by GunsJammed; it chooses which jam message EstablishFlickyScreen shows.
	/// </summary>
	[NonSerialized]
	public static bool GunPermaJam;
	
	/// <summary>
	/// Alpha of the continue prompt. It grows by 2 per second once PleaseClickTiemr runs out, so it
	/// reaches 1 after half a second.
	/// </summary>
	public float FadeEffect;
	
	public GUISkin newSkin;
	
	public Texture2D PleaseClickButton;
	
	public float Scale = 0.89f;
	public float ScaleOffset;
	
	/// <summary>
	/// Written by EstablishFlickyScreen from the current state; a death sets it to an empty string.
	/// </summary>
	[NonSerialized]
	public static string OverlayText;
	
	public bool EndLevelSetup;
	public float CountdownTillClosable;
	
	/// <summary>
	/// Set by OnGUI once a scene load has been requested. After that, OnGUI only clears
	/// DogfightCalculations.UsedPositions.
	/// </summary>
	public bool LEVELOOOOOOOVER;
	
	/// <summary>
	/// Delay in seconds that PlayerDiedCut counts down before it leaves the scene.
	/// </summary>
	public float GiveItASec = 0.2f;
	
	/// <summary>
	/// While this is false, the next getTargets call rebuilds that list by tag search. Start clears
	/// both flags so a new scene begins with fresh lists.
	/// </summary>
	[NonSerialized]
	public static bool haveSetTargetsAlly;
	[NonSerialized]
	public static bool haveSetTargetsEnemy;
	
	
	/// <summary>
	/// Resets the static fields first, since statics outlive scene loads, then spawns the mission's
	/// units unless debug or tutorial mode is on. Order matters: the getTargets(true) call at the
	/// end builds and caches the ally list from the objects tagged at that moment, after all
	/// spawns, so ExpectedAllyNBR counts every spawned ally.
	/// </summary>
	public virtual void  Start (){
		haveSetTargetsAlly = false;
		haveSetTargetsEnemy = false;
		
		LevelOver = false;
		LevelOverClearOutcome = false;
		
		BindingTest.CurrentLevelType = CurrentLevel.Dogfight;
		
		GunPermaJam = false;
		WasPlayerThatShotPlane = false;
		OutputState = OutputStates.GameIntro;
		Paused = false;
		MusicPlayer.LevelIntoPlaying = true;
		
		BindingTest.SetDefaultsorSettings();
		
		// Cleared before any CalcDogfightLocation call below; OnGUI clears it again after the
		// level ends.
		DogfightCalculations.UsedPositions = null;
		
		WonTutorial = false;
		
		PlaneEsscaped = false;
		BomberDestroyed = false;
		DefendeeKilled = false;
		// In bomber missions, one bomber is added on the matching side before the regular pilots.
		if(!DebugMode && !TutorialMission){
			if(GetDogfightInfo.GetMissionType() == ObjectiveType.StopEnemyBomberGettingPast){
				SpawnBomberEnemy();
			}
			
			if(GetDogfightInfo.GetMissionType() == ObjectiveType.DefendBomber){
				SpawnBomberAlly();
			}
			
			SpawnEnemyPilots ();
			
			// An empty diary list means no wingmen; SpawnAllyPilots needs at least one id to
			// parse.
			if (Diary.GetAllyPilotsList()!=string.Empty)
			SpawnAllyPilots ();
			
			SpawnAntiAir ();
			
			SpawnBalloon ();
				
			//calc score things
			ScoreCalc.SetupMatch (1);
		}
		
		if (TutorialMission==true){
			SettupTutorial();
		}
		
		CalcOutroText(false);
		
		ExpectedAllyNBR = getTargets(true).Count;
		
		BindingTest.UpdateButtonBits();
		
	}
	
	
	/// <summary>
	/// Builds the tutorial: one balloon and five allied planes with PlaneID 999 and SkillIfAny 0.
	/// The balloon is moved to x 0, height 60 and z -40, each multiplied by LevelSize, so the
	/// default of 10 gives 600 and -400. Unlike SpawnBalloon, no tag is set here, so the prefab's
	/// own tag decides which target list the balloon joins.
	/// </summary>
	public virtual void  SettupTutorial (){
		
		Transform balloonInstance=(Transform) Instantiate(BalloonPrefab,DogfightCalculations.CalcDogfightLocation(
									false, 0, false),Quaternion.identity);
		Balloon balloonScript;
		
		
		int loop;
		
		Vector3 GPSPos = balloonInstance.position;
		
		GPSPos.y = 60 * LevelSize;
		
		balloonInstance.position = GPSPos;
		
		Transform planeInstance;
		
		DestructableObject planeScript;
		
		GPSPos.x = 0 * LevelSize;
		balloonInstance.position = GPSPos;
		
		GPSPos.z = -40  * LevelSize;
		
		balloonInstance.position = GPSPos;
		
		
		balloonScript = balloonInstance.GetComponent("Balloon") as Balloon;
		
		balloonScript.AlliesTrueEnemiesFalse = false;
		
		balloonScript.BalloonTutorial = true;
		
		
		for(loop = 0; loop < 5; loop ++){
		
			planeInstance = (Transform) Instantiate(PlanePrefab,DogfightCalculations.CalcDogfightLocation(
										true, 0, false),Quaternion.identity);
			
			planeScript = planeInstance.GetComponent("DestructableObject") as DestructableObject;
			
			planeScript.PlaneID = 999;
			
			planeScript.AlliesTrueEnemiesFalse = true;
			
			planeScript.SkillIfAny = 0; 
			
		}
		
	}
	
	
	/// <summary>
	/// Spawns one enemy plane at an enemy-side position, using the same prefab as the fighters;
	/// only SkillIfAny 11 sets it apart.
	/// </summary>
	public virtual void  SpawnBomberEnemy (){
		Transform planeInstance;
		
		DestructableObject planeScript;
		
			planeInstance = (Transform) Instantiate(PlanePrefab,DogfightCalculations.CalcDogfightLocation(
										false, 0, false),Quaternion.identity);
			
			planeScript = planeInstance.GetComponent("DestructableObject") as DestructableObject;
			
			planeScript.AlliesTrueEnemiesFalse = false;
			
			planeScript.SkillIfAny = 11; 
		
	}
	
	/// <summary>
	/// Allied counterpart of SpawnBomberEnemy, spawned for DefendBomber missions.
	/// </summary>
	public virtual void  SpawnBomberAlly (){
		Transform planeInstance;
		
		DestructableObject planeScript;
		
			planeInstance = (Transform) Instantiate(PlanePrefab,DogfightCalculations.CalcDogfightLocation(
										true, 0, false),Quaternion.identity);
			
			planeScript = planeInstance.GetComponent("DestructableObject") as DestructableObject;
			
			planeScript.AlliesTrueEnemiesFalse = true;
			
			planeScript.SkillIfAny = 11; 
		
	}
	
	
	/// <summary>
	/// Spawns the enemy guns first and then the allied ones, with counts from GetDogfightInfo. Each
	/// loop bound is read again on every iteration, and each gun's Ally flag is set to its side.
	/// </summary>
	public virtual void  SpawnAntiAir (){
		
		int loop;
		
		for(loop = 0; loop < GetDogfightInfo.GetAntiAirNumbers(false); loop ++){

		
			Transform airInstance = (Transform) Instantiate(AntiAirPrefab,DogfightCalculations.CalcDogfightLocation(
											false, 1, false),Quaternion.identity);
			
			DogFightTurretAngleController airScript = airInstance.GetComponent("DogFightTurretAngleController") as DogFightTurretAngleController;
			
			airScript.Ally = false;
		
		}
		
		
		for(loop = 0; loop < GetDogfightInfo.GetAntiAirNumbers(true); loop ++){

		
			Transform airInstance = (Transform) Instantiate(AntiAirPrefab,DogfightCalculations.CalcDogfightLocation(
											true, 1, false),Quaternion.identity);
			
			DogFightTurretAngleController airScript = airInstance.GetComponent("DogFightTurretAngleController") as DogFightTurretAngleController;
			
			airScript.Ally = true;
		
		}	
	}
	
	
	/// <summary>
	/// Spawns enemy balloons first and then allied ones, lifting each to a fixed height of 360 that
	/// does not depend on LevelSize. Each balloon is tagged Enemy or Player so that getTargets
	/// sorts it into the right list.
	/// </summary>
	public virtual void  SpawnBalloon (){
		int loop = 0;
		
		for (; loop < GetDogfightInfo.GetBalloons(false); loop++){

		
			Transform balloonInstance =(Transform) Instantiate(BalloonPrefab,DogfightCalculations.CalcDogfightLocation(
						false, 0, false),Quaternion.identity);
			
			int GPSPosY = 360;
		
			Vector3 GPSPositionVars = balloonInstance.position;
		
			GPSPositionVars.y = GPSPosY;
		
			balloonInstance.position  = GPSPositionVars;
			
			balloonInstance.tag = "Enemy";
			
			var balloonScript = balloonInstance.GetComponent("Balloon") as Balloon;
			
			balloonScript.AlliesTrueEnemiesFalse = false;
		}
				
		for(loop = 0; loop < GetDogfightInfo.GetBalloons(true); loop ++){
		
			Transform balloonInstance =(Transform) Instantiate(BalloonPrefab,DogfightCalculations.CalcDogfightLocation(
						true, 0, false),Quaternion.identity);
			
			int GPSPosY = 360;
		
			Vector3 GPSPositionVars = balloonInstance.position;
		
			GPSPositionVars.y = GPSPosY;
		
			balloonInstance.position  = GPSPositionVars;
			
			balloonInstance.tag = "Player";
			
			var balloonScript = balloonInstance.GetComponent("Balloon") as Balloon;
			
			balloonScript.AlliesTrueEnemiesFalse = true;
		}
	
	}
	
	
	/// <summary>
	/// Spawns one allied plane per pilot id in the diary list. Every entry between the '|'
	/// separators must parse as an int. Skill is the pilot's hidden kills plus recorded kills,
	/// divided by 9 and clamped to 0..9; with integer counts, 40 kills give 4, and 81 or more give
	/// 9.
	/// </summary>
	public virtual void  SpawnAllyPilots (){
		// "|"[0] is the char '|', so Split receives a one-char array.
		String[] planeList = Diary.GetAllyPilotsList().Split(new [] {"|"[0]});

		if(planeList.Length >= 0){
			for(int loop = 0; loop < planeList.Length; loop ++){
			
				Transform planeInstance = (Transform) Instantiate(PlanePrefab,DogfightCalculations.CalcDogfightLocation(
													true, 0, false),Quaternion.identity);
				
				DestructableObject planeScript = planeInstance.GetComponent("DestructableObject") as DestructableObject;
				
				planeScript.PlaneID = int.Parse (planeList[loop]);
				
				planeScript.AlliesTrueEnemiesFalse = true;
					
				// GetSpecificKills yields text, hence the extra int.Parse before it is added to
				// the hidden kills.
				var planeSkill = SquadronRec.GetSpecificHiddenKills(int.Parse(planeList[loop])) + int.Parse(SquadronRec.GetSpecificKills(int.Parse(planeList[loop])));
					
				planeSkill = Mathf.Clamp ((planeSkill/9), 0, 9);
				
				planeScript.SkillIfAny = planeSkill;
				
			}
		}
		
	}
	
	/// <summary>
	/// Gives AllyPlaneTypes ten empty slots.
	/// </summary>
	public virtual void  Main (){
		AllyPlaneTypes = new String [10];
	}
	
	/// <summary>
	/// Per-frame driver. The crash state stops everything. Pause and GlobalSpeed are settled before
	/// the objective checks, and EstablishFlickyScreen runs last so it sees any state those checks
	/// just set.
	/// </summary>
	public virtual void  Update (){
		
		if(debugPause == true){
			debugPause = false;
			Paused = true;
		}
		
		//don't do anything if the player is dead
		if(OutputState == OutputStates.Crashing){
			return;
		}
		
		// Pause applies only during play; any overlay state cancels it.
		if(OutputState != OutputStates.GamePlaying)
		Paused = false;
		
		timeTillPlaqueOver -= Time.deltaTime * GlobalSpeed;
		
		// Removes at most one destroyed entry from each target list per frame.
		tidyList();
		
		// While the state is Dead, PlayerDiedCut is called every frame so its delay counts down.
		if(OutputState == OutputStates.Dead)  PlayerDiedCut ();
		
		// Any overlay or pause shows the text camera and freezes GlobalSpeed; play restores speed
		// 1.
		if(OutputState != OutputStates.GamePlaying || Paused == true){
			
			if(TextCam.active == false)
			TextCam.SetActive(true);
			
			GlobalSpeed = 0;
		
		}else{
			
			GlobalSpeed = 1;
			
			// The text camera hides only after its fade has reached 0 and timeTillPlaqueOver has
			// run out.
			if(TextCam.active == true && (TextCamController.CurrentFadeVar <= 0) && timeTillPlaqueOver <= 0)
			TextCam.SetActive(false);
		
		}
		
		// Touch controls show only during unpaused play, and only when BindingTest has not hidden
		// them.
		if(mobileControllObject != null){
		
			if(OutputState != OutputStates.GamePlaying || Paused == true){
				if(mobileControllObject.active == true)
				mobileControllObject.SetActive(false);
			}else{
				if(BindingTest.touchControllsHidden == true){
					if(mobileControllObject.active == true)
					mobileControllObject.SetActive(false);
				}else{
					if(!mobileControllObject.active)
					mobileControllObject.SetActive(true);
				}
			}
		
		}
		
		// TutorialPause keeps the text camera on and stops the overlay flicker; every other state
		// lets it flicker.
		if(OutputState == OutputStates.TutorialPause){
			TextCam.SetActive(true);
			overlayFlicker.flickingActive = false;
		}else{
			overlayFlicker.flickingActive = true;
		}
		
		BindingTest.UpdateButtonBits();
		
		
		// Both timers run only while an overlay is up and restart on each return to play, so every
		// new overlay gets the same delays.
		if(OutputState != OutputStates.GamePlaying){
			PleaseClickTiemr -= Time.deltaTime;
			allowInputTimer -= Time.deltaTime;
		}else{
			PleaseClickTiemr = 1;
			allowInputTimer = 0.5f;	
		}
		
		
		// The intro keeps the intro music flag set. On the first later frame, all music is stopped
		// through a MobileMusicManager if one exists, and the flag is cleared so the stop runs
		// once.
		if(OutputState == OutputStates.GameIntro){
			
			MusicPlayer.LevelIntoPlaying = true;
				
		}else{
			
			if(MusicPlayer.LevelIntoPlaying){
				MobileMusicManager musicManager = null;
			
				if(musicManager == null) // try to cache the object if we don't have one yet.
			    			musicManager = GameObject.FindObjectOfType(typeof(MobileMusicManager)) as MobileMusicManager;
			    
			    if(musicManager != null){
			    	musicManager.StopAllMusic();
			    }
				
			}
			
			MusicPlayer.LevelIntoPlaying = false;
			
		}
		   
		// Debug mode forces play every frame, and the objective checks below are skipped.
		if(DebugMode == true ){
			
			OutputState = OutputStates.GamePlaying;
			
		}
		
		// Objective check by mission type. The tutorial moves only to TutorialVictory or
		// TutorialLoss; the other branches move only to Victory or Failure.
		if(TutorialMission == true){
			
			TrainingMission();
			
		}else if(!DebugMode){
			// These three mission types share one rule: every counted enemy must be gone.
			if(GetDogfightInfo.GetMissionType() == ObjectiveType.DestroyAllEnemies ||
				GetDogfightInfo.GetMissionType() == ObjectiveType.DefendBalloon ||
				GetDogfightInfo.GetMissionType() == ObjectiveType.LastMission){
				 
				ElliminateAllMode ();
				
				
			}
			
			if(GetDogfightInfo.GetMissionType() == ObjectiveType.DestroyEnemyBalloon){
				
				BalloonBusting ();
				
			}
			
			if(GetDogfightInfo.GetMissionType() == ObjectiveType.StopEnemyGettingPast){
				
				if(PlaneEsscaped==true){
					
					OutputState = OutputStates.Failure;
					
				}else{
					
					ElliminateAllMode ();
					
				}
				
			}
			
			if(GetDogfightInfo.GetMissionType() == ObjectiveType.StopEnemyBomberGettingPast){
				
				ElliminateBomber();
			}
			
			if(GetDogfightInfo.GetMissionType() == ObjectiveType.DefendBomber){
				
				if(DefendeeKilled==true){
					
					OutputState = OutputStates.Failure;
					
				}else{
					ElliminateAllMode ();
				}
				
			}
			
		}
		
		ExpectedAllyNBR = getTargets(true).Count;
		
		// The pause input toggles only during play; other states ignore it.
		if(OutputState == OutputStates.GamePlaying)
		if(BindingTest.ButtonDownGet(InputRequest.PAUSE)){
			if(Paused)
				Paused = false;
			else
			Paused = true;
		}

		EstablishFlickyScreen ();
		
	}
	
	public virtual void  CalcOutroText (bool LostGuy){
	}
	
	/// <summary>
	/// Ends the tutorial once the cached enemy list is empty: a win when WasPlayerThatShotPlane is
	/// set, otherwise a loss. The list shrinks only as tidyList prunes destroyed entries.
	/// </summary>
	public virtual void  TrainingMission (){

		var enemyCount = getTargets(false).Count;

		if(enemyCount == 0){
			
			if(WasPlayerThatShotPlane==true){
				OutputState = OutputStates.TutorialVictory;
			}else{
				OutputState = OutputStates.TutorialLoss;
			}

		}
		
	}
	
	/// <summary>
	/// Wins when no counted enemy is left, as in ElliminateAllMode, or at once when BomberDestroyed
	/// is set. The BomberDestroyed check has no debug or tutorial guard.
	/// </summary>
	public virtual void  ElliminateBomber (){
		
		var EnemyCount = getTargets(false).Count;
		
		var enemiesToElliminate=0;

		// Entries named Big Gun Dog Fight(Clone) or DeadDestructable are not counted. targetName
		// is copied when getTargets builds the list, so a name an object receives later does not
		// change this count.
		for (var count=0;count<EnemyCount;count++){

			if(getTargets(false)[count].targetName!="Big Gun Dog Fight(Clone)" &&
			   getTargets(false)[count].targetName!="DeadDestructable"){

				enemiesToElliminate+=1;
				
			}			
		}
		
		if(DebugMode == false && TutorialMission == false){
			if(enemiesToElliminate==0){
				OutputState = OutputStates.Victory;
			}
		}
		
		if(BomberDestroyed==true){
			OutputState = OutputStates.Victory;
		}
	}
	
	/// <summary>
	/// Counts the enemies in the cached list, skipping the same two names, and sets Victory when
	/// none remain outside debug and tutorial modes. Example: the list holds two planes and one Big
	/// Gun Dog Fight(Clone). Once both planes are destroyed and pruned, the count is 0 and the
	/// level is won.
	/// </summary>
	public virtual void  ElliminateAllMode (){
		
		var EnemyCount = getTargets(false).Count;
		
		var enemiesToElliminate=0;
		
		for (var count=0;count<EnemyCount;count++){

			if(getTargets(false)[count].targetName!="Big Gun Dog Fight(Clone)" &&
			   getTargets(false)[count].targetName!="DeadDestructable"){

				enemiesToElliminate+=1;
				
			}			
		}
		
		if(DebugMode == false && TutorialMission == false){
			if(enemiesToElliminate==0){
				OutputState = OutputStates.Victory;
			}
		}
	}
	
	/// <summary>
	/// Victory comes once no enemy entry is named Balloon(Clone) or BalloonMobile(Clone); other
	/// enemies may remain.
	/// </summary>
	public virtual void  BalloonBusting (){
		
		var EnemyCount = getTargets(false).Count;
		
		var BalloonFound=0;
		
		for (var count=0;count<EnemyCount;count++){
			if(getTargets(false)[count].targetName=="Balloon(Clone)" ||
				getTargets(false)[count].targetName=="BalloonMobile(Clone)"){
				
				BalloonFound += 1;
			}		
		}		
		
		if(DebugMode == false && TutorialMission == false){
			if(BalloonFound==0){
				OutputState = OutputStates.Victory;
			}
		}
	}
	
	public virtual void  DefendArea (){
	
		var enemiesToElliminate = getTargets(false).Count;
		
	}
	
	public virtual void  DefendBomber (){
		
	}
	
	/// <summary>
	/// Takes effect only during play. Perma chooses the permanent or temporary message, and either
	/// way OnGUI returns to play on the next confirm.
	/// </summary>
	public static void  GunsJammed ( bool Perma  ){
		if(OutputState == OutputStates.GamePlaying){
			if(Perma == true){
				GunPermaJam = true;
				OutputState = OutputStates.GunJammed;
			}else{
				GunPermaJam = false;
				OutputState = OutputStates.GunJammed;
			}
		}
	}
	
	/// <summary>
	/// Ignored outside play, so a later call cannot replace an end state that has already been
	/// reached.
	/// </summary>
	public static void  ShotDown (){
		if(OutputState == OutputStates.GamePlaying){
			
			OutputState = OutputStates.ShotDown;
		}
	}
	
	/// <summary>
	/// Same guard as ShotDown. It also marks the ditch in ScoreCalc for scoring.
	/// </summary>
	public static void  DitchedPlane (){
		if(OutputState == OutputStates.GamePlaying){
			OutputState = OutputStates.Ditch;
			
			ScoreCalc.Ditched = true;
		}
	}
	
	/// <summary>
	/// The else pairs with the inner if. When the state is not already Dead, a tutorial goes to
	/// TutorialLoss and any other mission to Dead. Unlike ShotDown, this works from any state,
	/// including Victory.
	/// </summary>
	public static void  PlayerKilled (){
		if(OutputState != OutputStates.Dead)
		if (!TutorialMission) OutputState = OutputStates.Dead;
		else OutputState = OutputStates.TutorialLoss; 
	}
	
	public static void  FailledObjective (){
		if(OutputState == OutputStates.GamePlaying)
		OutputState = OutputStates.Failure;
	}
	
	/// <summary>
	/// Any state except Dead becomes AboutToTurn, which OnGUI turns back into play on the next
	/// confirm.
	/// </summary>
	public static void  OutOfMap (){
		if(OutputState != OutputStates.Dead)
			OutputState = OutputStates.AboutToTurn;
		
		
	}
	
	/// <summary>
	/// Runs every frame from Update and maps the state to overlay text. End states share one
	/// pattern: LevelOver is set on every frame, but scoring, LvlEnd.DogfightWon and the ending
	/// text are written only once, guarded by LevelOverNow, so the first end state reached decides
	/// them.
	/// </summary>
	public virtual void  EstablishFlickyScreen (){		
	
		if(OutputState == OutputStates.GameIntro){
			if(!TutorialMission){
						
				// StartSound is called on each intro frame, not once.
				OverlayText = Diary.GetMissionIntroText();
				
				if(voiceOver != null)
				voiceOver.StartSound();
			
			} else {
				OverlayText = Translator.GetText("#TutDog");
			}
		}
		
		if(OutputState == OutputStates.AboutToTurn){
			OverlayText = Translator.GetText("#LeftArea");
		}
		
		if(OutputState == OutputStates.GunJammed){
			if(GunPermaJam == true){
				OverlayText = Translator.GetText("#GunPermaJam");
			}else{
				OverlayText = Translator.GetRandomMissionEndMsg(1);
			}
		}
		
		/////////////////////
		if(OutputState == OutputStates.Victory){
			LevelOver = true;
			if(LevelOverNow == false){
				LevelOverNow = true;
				
				// The ending chosen just below overwrites this random message.
				OverlayText = Translator.GetRandomMissionEndMsg(1);
				
				LvlEnd.DogfightWon = true;
				
				ScoreCalc.levelWon = true;
				
				var alliesLost = ScoreCalc.AllyStates.Contains("KIA");
				
				// A wingman lost on the mission picks the victory-with-losses ending, none lost the
				// clean win.
				if(alliesLost) 
				OverlayText = Translator.GetMissionEnding(EndingTypes.DogAllWingmenDead);
				else
				OverlayText = Translator.GetMissionEnding(EndingTypes.DogLostNoneWin);

			}
		}
		
		if(OutputState == OutputStates.Failure){
			LevelOver = true;
			if(LevelOverNow == false){
				LevelOverNow = true;
				
				LvlEnd.DogfightWon = false;
				
				ScoreCalc.levelWon = false;
				
				OverlayText = Translator.GetMissionEnding(EndingTypes.DogFailure);

			}
		}
		
		if(OutputState == OutputStates.Ditch){
			LevelOver = true;
			// In a tutorial, a ditch becomes TutorialLoss instead, and the TutorialLoss branch
			// further down this same call handles it.
			if(!TutorialMission){
				if(LevelOverNow == false){
					LevelOverNow = true;
					
					LvlEnd.DogfightWon = false;
					
					ScoreCalc.levelWon = false;	
					
					OverlayText = Translator.GetMissionEnding(EndingTypes.DogDitch);

				}
			} else OutputState = OutputStates.TutorialLoss;
		}
		
		if(OutputState == OutputStates.ShotDown){
			LevelOver = true;
			if(LevelOverNow == false){
				LevelOverNow = true;
				
				LvlEnd.DogfightWon = false;
				
				ScoreCalc.levelWon = false;	
				
				// The only place in this scene where the player's shot-down is reported to
				// ScoreCalc.
				ScoreCalc.PlayerShotDown();
				
				OverlayText = Translator.GetMissionEnding(EndingTypes.DogShotDown);
				

			}
		}
		/////////////////////
		
		if(OutputState == OutputStates.Dead){
			LevelOver = true;
			if(!TutorialMission){
				if(LevelOverNow == false){
					LevelOverNow = true;
				
					LvlEnd.DogfightWon = false;
									
					ScoreCalc.levelWon = false;	
					
					OverlayText = "";
					
					 // Also called by Update, so on the first Dead frame the delay counts down
					 // twice.
					 PlayerDiedCut();

				}
			} else OutputState = OutputStates.TutorialLoss;
		}
		
		if(OutputState == OutputStates.TutorialVictory){
			
			// The next-step text shows while the completed-tutorial count is 0 or 1. OnGUI raises
			// that count on mobile.
			if(((SaveLoadData.currentSaveData.TutorialsComplete == 0) || (SaveLoadData.currentSaveData.TutorialsComplete == 1))) {				
				
				OverlayText = Translator.GetText("#TutVicNext");
				
			} else { OverlayText = Translator.GetText("#TutVic"); }
			
			ZenraviaScenes.WinLose = true;
			
		}
		
		if(OutputState == OutputStates.TutorialLoss){
			
			OverlayText = Translator.GetText("#TutFail");
			
			ZenraviaScenes.WinLose = false;
			
		}
		
				
		if(OutputState == OutputStates.BaetGane){
			OverlayText = "BeatgameTEst";
		}
		
		
		//TextCamController
		if(OutputState == OutputStates.GamePlaying || 
			OutputState == OutputStates.TutorialPause ||
				OutputState == OutputStates.Dead){
					
			TextCamController.OnOff = false;
			
			ActiveTextObj.ActiveAtm=false;
			
		}else{
			
			TextCamController.OnOff = true;
			
			ActiveTextObj.ActiveAtm=true;
			
		}
		
		// Pause mutes effects through SFXSpawn and shows the pause menu; unpausing restores volume
		// 1 and hides the menu.
		if(Paused == true){
			
			SFXSpawn.masterSFXVolume = 0;
			
			SFXSpawn.Paused = true;
			
			if(PauseMenu.gameObject.active != true)
			PauseMenu.gameObject.SetActive(true);
			
		}else{
			
			SFXSpawn.masterSFXVolume = 1;
			SFXSpawn.Paused = false;
			
			if(PauseMenu.gameObject.active == true)
			PauseMenu.gameObject.SetActive(false);
		}
		
		
	}
	
	/// <summary>
	/// Counts GiveItASec down by frame time. Once it reaches 0, it marks the outcome and loads the
	/// next scene: the newspaper for the last mission, otherwise the mobile dead-screen menu or a
	/// bust-plane scene chosen by device. At 0.2 s and 60 fps, about 12 calls pass first.
	/// </summary>
	public virtual void  PlayerDiedCut (){
		
		GiveItASec -= Time.deltaTime;
		
		if(GiveItASec <= 0){
			
			LevelOverClearOutcome =true;
			
			if(GetDogfightInfo.GetMissionType() == ObjectiveType.LastMission){
				NewsPaperScript.LastMission = true;
				NewsPaperScript.NewsPaperState = 6;
				BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
				Application.LoadLevel("Newspaper");
			}else{
				
				if(GlobalVars.BuildDevice() == buildDevices.Mobile){
					BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
					MobileMenuManager.loadMenu = "Dead Screen";
					Application.LoadLevel("Mobile Menu");
			}else if(GlobalVars.BuildDevice() == buildDevices.PC){
				BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
				Application.LoadLevel("Bustplane");
				}else{
				BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
				Application.LoadLevel("BustplaneiPad");
				}
			}
		}
		
	}

	/// <summary>
	/// Reads the confirm input (mouse button, MenuNavOk or SHOOT) for whichever overlay is up.
	/// Nothing happens until allowInputTimer has run out, and the first pass after that only clears
	/// WaitOneFrame.
	/// </summary>
	public virtual void OnGUI() {
		
		if(allowInputTimer > 0)
		return;

		// Because of the dangling else, the rest of the body runs only when WaitOneFrame was
		// already false.
		if(WaitOneFrame == true){
			WaitOneFrame = false;
		}else
		
		if(LEVELOOOOOOOVER == true){
			
			DogfightCalculations.UsedPositions = null;
		}else{
		
		// The font scales with screen width against a base of 810 pixels: at 1620 wide the label
		// is 60.
		newSkin.label.fontSize = (int)((Screen.width/810f)*30);
		
		GUI.skin = newSkin;
		
		
		if(PleaseClickTiemr <= 0){
			FadeEffect += Time.deltaTime * 2;
			
			var tempColor = GUI.color;
			tempColor.a = FadeEffect;
			GUI.color = tempColor;
			
			// The prompt spans the full width in a band from 85% to 95% of the screen height.
			GUI.Label(new Rect(Screen.width*(0),Screen.height*(0.85f),Screen.width*(1),Screen.height*(0.1f)),
						Translator.GetText("#ContinueClick"));
						
		}else{
			var tempColor = GUI.color;
			tempColor.a = 0;
			GUI.color = tempColor;
		}
		
		// Sets alpha 0 for any GUI drawn after the prompt in this pass.
		GUI.color = new Color(1,1,1,0);

		
		//intro to game
		if(OutputState == OutputStates.GameIntro){
			if(Input.GetMouseButtonDown(0) || BindingTest.ButtonDownGet(InputRequest.MenuNavOk) 
							|| BindingTest.ButtonDownGet(InputRequest.SHOOT)){
				// Leaving the intro also stops the voice-over.
				OutputState = OutputStates.GamePlaying;
				
				if(voiceOver != null)
				voiceOver.StopSounds();
			}
			
		}
		
		//left area
		if(OutputState == OutputStates.AboutToTurn){
			if(Input.GetMouseButtonDown(0)  || BindingTest.ButtonDownGet(InputRequest.MenuNavOk) 
							|| BindingTest.ButtonDownGet(InputRequest.SHOOT)){
				OutputState = OutputStates.GamePlaying;
			}
		}

		//gun jammed
		if(OutputState == OutputStates.GunJammed){
			if(Input.GetMouseButtonDown(0) 
			|| BindingTest.ButtonDownGet(InputRequest.MenuNavOk) 
							|| BindingTest.ButtonDownGet(InputRequest.SHOOT) ){
				OutputState = OutputStates.GamePlaying;
			}
		}

		//victory dog
		if(OutputState == OutputStates.Victory){
			if(Input.GetMouseButtonDown(0) 
			|| BindingTest.ButtonDownGet(InputRequest.MenuNavOk) 
							|| BindingTest.ButtonDownGet(InputRequest.SHOOT) ){
				
				// End screens share one routing: the last mission goes to the newspaper, otherwise
				// mobile opens the flight log menu and other devices load the end-of-level scene.
				// LEVELOOOOOOOVER then stops further handling.
				if(GetDogfightInfo.GetMissionType() == ObjectiveType.LastMission){
					NewsPaperScript.LastMission = true;
					NewsPaperScript.NewsPaperState = 6;
					BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
					Application.LoadLevel("Newspaper");
				}else{
					
					if(GlobalVars.BuildDevice() == buildDevices.Mobile){
						MobileMenuManager.loadMenu = "Flight Log";
						BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
						Application.LoadLevel("Mobile Menu");
					}else{
						BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
						Application.LoadLevel("EndLvlScene");
					}
					
				}
				
				LEVELOOOOOOOVER = true;
			
			}
		}

		//Failure
		if(OutputState == OutputStates.Failure){
			if(Input.GetMouseButtonDown(0) 
			|| BindingTest.ButtonDownGet(InputRequest.MenuNavOk) 
							|| BindingTest.ButtonDownGet(InputRequest.SHOOT) ){
				
				if(GetDogfightInfo.GetMissionType() == ObjectiveType.LastMission){
					NewsPaperScript.LastMission = true;
					NewsPaperScript.NewsPaperState = 6;
					BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
					Application.LoadLevel("Newspaper");
				}else{
					
					if(GlobalVars.BuildDevice() == buildDevices.Mobile){
						MobileMenuManager.loadMenu = "Flight Log";
						BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
						Application.LoadLevel("Mobile Menu");
					}else{
						BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
						Application.LoadLevel("EndLvlScene");
					}
				
				}
				
				LEVELOOOOOOOVER = true;
			
			}
		}
		
		//Ditch
		if(OutputState == OutputStates.Ditch){
			if(Input.GetMouseButtonDown(0) 
			|| BindingTest.ButtonDownGet(InputRequest.MenuNavOk) 
							|| BindingTest.ButtonDownGet(InputRequest.SHOOT) ){
				
				if(GetDogfightInfo.GetMissionType() == ObjectiveType.LastMission){
					NewsPaperScript.LastMission = true;
					NewsPaperScript.NewsPaperState = 6;
					BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
					Application.LoadLevel("Newspaper");
				}else{
					
					if(GlobalVars.BuildDevice() == buildDevices.Mobile){
						MobileMenuManager.loadMenu = "Flight Log";
						BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
						Application.LoadLevel("Mobile Menu");
					}else{
						BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
						Application.LoadLevel("EndLvlScene");
					}
				
				}
				
				LEVELOOOOOOOVER = true;
			
			}
		}
		
		
		//ShotDown
		if(OutputState == OutputStates.ShotDown){
			if(Input.GetMouseButtonDown(0) 
			|| BindingTest.ButtonDownGet(InputRequest.MenuNavOk) 
							|| BindingTest.ButtonDownGet(InputRequest.SHOOT) ){
				
				// The shot-down screen also unlocks an achievement through an AchievementManager,
				// if one is in the scene, before leaving.
				AchievementManager temporaryAchievScript = FindObjectOfType(typeof(AchievementManager)) as AchievementManager;
				
				if(temporaryAchievScript != null){
					temporaryAchievScript.UnlockAchivement("LAND_DAMAGED");
				}
				
				if(GetDogfightInfo.GetMissionType() == ObjectiveType.LastMission){
					NewsPaperScript.LastMission = true;
					NewsPaperScript.NewsPaperState = 6;
					BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
					Application.LoadLevel("Newspaper");
				}else{
					
					if(GlobalVars.BuildDevice() == buildDevices.Mobile){
						MobileMenuManager.loadMenu = "Flight Log";
						BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
						Application.LoadLevel("Mobile Menu");
					}else{
						BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
						Application.LoadLevel("EndLvlScene");
					}
				
				}
				
				LEVELOOOOOOOVER = true;
			
			}
		}
		
		//Dead
		if(OutputState == OutputStates.Dead){
			if(Input.GetMouseButtonDown(0) 
			|| BindingTest.ButtonDownGet(InputRequest.MenuNavOk) 
							|| BindingTest.ButtonDownGet(InputRequest.SHOOT) ){
				

				if(GetDogfightInfo.GetMissionType() == ObjectiveType.LastMission){
					NewsPaperScript.LastMission = true;
					NewsPaperScript.NewsPaperState = 6;
					BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
					Application.LoadLevel("Newspaper");
				}else{
					
					// Outside the last mission, a death leaves through PlayerDiedCut, which loads
					// only once its own delay has run out.
					PlayerDiedCut();
				}
				
				LEVELOOOOOOOVER = true;
			
			}
		}
		
		
		
		
		
		if(OutputState == OutputStates.TutorialVictory){
			if(Input.GetMouseButtonDown(0) 
			|| BindingTest.ButtonDownGet(InputRequest.MenuNavOk) 
							|| BindingTest.ButtonDownGet(InputRequest.SHOOT) ){
								
				if(GlobalVars.BuildDevice() == buildDevices.Mobile){
										
					// Mobile only: records one more finished tutorial and saves it before loading
					// the strafing scene.
					SaveLoadData.currentSaveData.TutorialsComplete = SaveLoadData.currentSaveData.TutorialsComplete + 1;
					ZenraviaScenes.TutorialEngaged = true;
					SaveLoadData.SaveCurrentData();
					
					BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
					
					Loading.LoadLevel("StrafeTest");
				}else{
					
					BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
					
					Loading.LoadLevel("ZenraviaScenes");
					
				}
				LEVELOOOOOOOVER = true;
				
			
			}
		}
		
		if(OutputState == OutputStates.TutorialLoss){
			if(Input.GetMouseButtonDown(0) 
			|| BindingTest.ButtonDownGet(InputRequest.MenuNavOk) 
							|| BindingTest.ButtonDownGet(InputRequest.SHOOT) ){
				
				if(GlobalVars.BuildDevice() == buildDevices.Mobile){

					MobileMenuManager.loadMenu = "Zenravia Page";
					BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
					Application.LoadLevel("Mobile Menu");
				}else{
					BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
					Loading.LoadLevel("ZenraviaScenes");
				}
				LEVELOOOOOOOVER = true;
			
			}
		}
		
		
		
		// Always goes to the newspaper as the last mission.
		if(OutputState == OutputStates.BaetGane){
			if(Input.GetMouseButtonDown(0) 
			|| BindingTest.ButtonDownGet(InputRequest.MenuNavOk) 
							|| BindingTest.ButtonDownGet(InputRequest.SHOOT) ){
				NewsPaperScript.LastMission = true;
				NewsPaperScript.NewsPaperState = 6;
				BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
				Application.LoadLevel("Newspaper");
				LEVELOOOOOOOVER = true;
			}
		}

	}
	
	}
	
	
	
	/// <summary>
	/// Returns the cached ally or enemy list, building it on the first call after its flag is
	/// cleared. Allies are objects tagged Player, named after their root object, and the player's
	/// own plane gets a null script. Enemies are objects tagged Enemy, named after themselves.
	/// Objects spawned after the build are not added until the flag is reset, and callers receive
	/// the live list itself.
	/// </summary>
	public static List<CurrentTarget> getTargets(bool allyNotEnemyType){
		
		//{-- retrieve targets }\\
	
		if(allyNotEnemyType == true){
			
			if(haveSetTargetsAlly == true){
			
				return CurrentTargetsAlly;
			
			}else{
			
				haveSetTargetsAlly = true;
		
		
				CurrentTargetsAlly = new List<CurrentTarget>();
		
				//{-- Must be allies }\\
			
				GameObject[] planesFound = GameObject.FindGameObjectsWithTag("Player");
			
		
			
				for(var countPlanes =0;countPlanes<planesFound.Length;countPlanes+=1){
					CurrentTarget target = new CurrentTarget();
			
					target.targetName = planesFound[countPlanes].transform.root.transform.name;
			
					target.locationTransform = planesFound[countPlanes].transform;
				
					target.objectScript = planesFound[countPlanes].GetComponent("DestructableObject") as DestructableObject;
			
					if(target.targetName=="PlayerPlane"){
						target.objectScript = null;
					}
					CurrentTargetsAlly.Add (target);			
				
				}
			
				return CurrentTargetsAlly;
				
			}
		}else{
			
			if(haveSetTargetsEnemy == true){
			
				return CurrentTargetsEnemy;
			
			}else{
			
				haveSetTargetsEnemy = true;
		
				CurrentTargetsEnemy = new List<CurrentTarget>();
				
				//{-- Must be enemies }\\
			
				GameObject[] planesFound = GameObject.FindGameObjectsWithTag("Enemy");
			
				for(var countPlanes =0;countPlanes<planesFound.Length;countPlanes+=1){
					CurrentTarget target = new CurrentTarget();
			
					target.targetName = planesFound[countPlanes].name;
			
					target.locationTransform = planesFound[countPlanes].transform;
				
					target.objectScript = planesFound[countPlanes].GetComponent("DestructableObject") as DestructableObject;
			
					CurrentTargetsEnemy.Add (target);			
				
				}
				
				return CurrentTargetsEnemy;
				
			}
		}
	}
	
	/// <summary>
	/// Removes the first entry in each list whose transform is gone, then stops scanning that list;
	/// Unity's == null is true for destroyed objects. Three dead entries therefore take three
	/// calls, which is three frames from Update.
	/// </summary>
	public static void tidyList () { // -- will prune list
		for(var count = 0;count < CurrentTargetsAlly.Count; count++){
	
		if(CurrentTargetsAlly[count].locationTransform == null){
		
			CurrentTargetsAlly.RemoveAt(count);
		
		break;
		}
		}
		
		for(var count = 0;count < CurrentTargetsEnemy.Count; count++){
	
		if(CurrentTargetsEnemy[count].locationTransform == null){
		
			CurrentTargetsEnemy.RemoveAt(count);
		
			break;
		}
		}
	}
}
