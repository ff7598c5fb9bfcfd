using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
// Stores data about a single tutorial part:
public class TutorialItem{
	
	// The name of the stage:
	public string stageName = string.Empty;
	
	// Stores the stage index for this tutorial item:
	public int stageIndex = 0;
	
	// The menu name that is required to 
	public string requiredMenuPage = string.Empty;
	
	// Determines if this stage is reirea to do with the player model:
	public bool requiresPlayer = true;
	
	// The key to actually do the translation:
	public string text = string.Empty;
	
	// Check the other screenpoints:
	public Transform arrowLocation = null;
	public bool arrowPointsLeft = false;
	
	// Whether or not to fade the text out on stage change. This is here mainly for the home page when you have to redo the
	// tutorial after dying as the stage text needs to pop up quick:
	public bool shouldStageFade = true;
	
	// Objects that should be hidden during this step:
	public GameObject[] objectsToHide = new GameObject[0];
	
	// Objects that were hidden, so they can be re-enabled:
	private List<GameObject> objectsToRenable = new List<GameObject>();
	
	// If this stage is a safe spot for the player to redo the tutorial from (eg. consider the figher select stage.
	// if the player moves onto the tutorial item afterwards, the player rayer saved item will become invalid and lead
	// to instability.)
	public bool isSafeRollBackPoint = false;
	
	// Determines if this is the last stage:
	public bool finalStage = false;
	
	
	// This method will hide objects to hide:
	public virtual void HideObjects(){
		// Only objects that were active get recorded, so objects that were already hidden stay
		// hidden when the stage is re-enabled.
		objectsToRenable.Clear();
		// Go through the the objects and diable them
		foreach(GameObject o in objectsToHide){
			if(o != null && o.activeInHierarchy){
				o.SetActive(false);
				objectsToRenable.Add(o);
			}
		}
	}
	
	// This method will re-enable any objects that were hidden:
	public virtual void ReEnableObjects(){
		// Go through the the objects and enable them
		foreach(GameObject o in objectsToRenable){
			if(o != null){
				o.SetActive(true);
			}
		}
	}
}

[System.Serializable]
public class MobileMenuTutorialManager : MonoBehaviour
{
	public MobileArrowBounce tutorialArrow;
	public TextMesh tutorialTextMesh;
	public Transform tutorialTextRight;
	public Transform tutorialTextLeft;
	public DelegateCallerAction continueCallBack;
	public GameObject continueHideObjects;
	public GameObject zenraviaHideObjects;
	public MobileArrowBounce arrowManager;
	public ObjectFadeManager mainFadeManager;
	public TutorialItem[] tutorialSteps = new TutorialItem[0];
	private TutorialItem currentTutorial;
	
	// This method checks the save data to see if the tutorial Manager should be shown, and if so, shows it.
	public virtual void ShowTutorialBasedOnSaveData(string requiredScreen){
		// This var will determine if this is the first load
		bool isFirstLoad = PlayerPrefs.GetInt(MobileTutorialFirstLoadFlag.playerPrefString) != 0 ? true : false;
		// First, make shure that the current save data is not null (otherwise there is no need to show the tut):
		if(SaveLoadData.currentSaveData != null && SaveLoadData.currentSaveData.TutorialProgress != -1){
			// Check if this is the firt load and if so, adjust the curretn tutorial progress:
			if(isFirstLoad){
				// On the first menu after launch the stage is rolled back to a safe point, because
				// state kept mid-tutorial may be invalid.
				if(SaveLoadData.currentSaveData.TutorialProgress != 0){
					// Get the last safe spot to roll back to:
					SaveLoadData.currentSaveData.TutorialProgress = GetNearestSafeLevel();
				}
				
				// Set this pref to be toggled off:
				PlayerPrefs.SetInt(MobileTutorialFirstLoadFlag.playerPrefString, 0);
			}
			
			// Show the step specified by the save data:
			ShowTutorialStageFromIndex(SaveLoadData.currentSaveData.TutorialProgress);
			
			// Check to ee if the current tutorial stage is valid, and if so, then stor it in the save data and re-save:
			if(currentTutorial != null){
				// A stage that needs a player falls back to stage 0 when no character exists.
				if(currentTutorial.requiresPlayer && SaveLoadData.currentSaveData.characters.Count <= 0){
					SaveLoadData.currentSaveData.TutorialProgress = 0;
					ShowTutorialStageFromIndex(SaveLoadData.currentSaveData.TutorialProgress);
				}
				
				// Also, check if the menu is correct. If not then start the tutorial from stage 0:
				if(currentTutorial.requiredMenuPage != requiredScreen){
					SaveLoadData.currentSaveData.TutorialProgress = 0;
					ShowTutorialStageFromIndex(SaveLoadData.currentSaveData.TutorialProgress);
				}
				
				// Finally, store incriment the data from save data:
				SaveLoadData.currentSaveData.TutorialProgress = SaveLoadData.currentSaveData.TutorialProgress + 1;
				
				// Save the current data:
				SaveLoadData.SaveCurrentData();
			}else{
				// Clear the tutorial data:
				SaveLoadData.currentSaveData.TutorialProgress = -1;
				// Save the current data:
				SaveLoadData.SaveCurrentData();
			}
		}
		
		// Log:
		if(currentTutorial != null){
			Debug.Log("Tutorial stage: " + currentTutorial.stageName);
		}
	}
	
	// This method will return the index of the most rescent safe stage to return to:
	// If there is no safe stage, then it will return 0 (THe beggining of the tutorial). If the player progress is -1,
	// then it returns -1:
	private int GetNearestSafeLevel(){
		// The next stage will last be the current stage. Looking at lower stage numbers:
		int safeLevelIndex = SaveLoadData.currentSaveData.TutorialProgress - 1;
		
		// This var will store the output:
		int output = 0;
		
		// First, check if the tutorial is past the start. If this is te case, go through the tutorial steps
		if(SaveLoadData.currentSaveData.TutorialProgress > 0){
			// Go back from the current tutorial stage and find the most recent safe point:
			// Start the loop at the safe level index
			for(int t = safeLevelIndex; t >= 0; t -= 1){
				// Stages are found by stageIndex, as ShowTutorialStageFromIndex finds them; this
				// assumes tutorialSteps has no null entries.
				TutorialItem step = System.Array.Find(tutorialSteps, s => s.stageIndex == t);
				if(step != null && step.isSafeRollBackPoint){
					output = step.stageIndex;
					break;
				}
			}
		}else{
			// The tutorial is not in progress, return -1:
			output = -1;
		}
		
		return output;
	}
	
	
	// This method will search the tutorial steps and find the correct tutorial step:
	private void ShowTutorialStageFromIndex(int stageIndex){
		// When stageIndex values repeat, the first match wins.
		foreach(TutorialItem t in tutorialSteps){
			if(stageIndex == t.stageIndex){
				// Show this tutorial stage and return:
				currentTutorial = t;
				SetUpSutorialScreen();
				return;
			}
		}
		
		// If this line is reached then a step could not be found. Log an error:
		Debug.Log("Could find the stage with the stageIndex: " + stageIndex);
	}
	
	public virtual void EndCurrentStage(){	
		// Start the hide transition:
		if(mainFadeManager == null || !currentTutorial.shouldStageFade){
			DoEndCurrentStage();
		}else{
			// Register a delegate callback when fading in is complete
			mainFadeManager.fadeInCallBack = DoEndCurrentStage;
			mainFadeManager.FadeIn();
		}
	}
	
	public virtual void DoEndCurrentStage(){
		
		// Start killing off the buttons:
		if(zenraviaHideObjects != null){
			zenraviaHideObjects.SetActive(false);
		}
		
		// Start killing off the buttons:
		if(continueHideObjects != null){
			continueHideObjects.SetActive(false);
		}
		
		// Fulfil any required actions for the current step (such if re-enabling an altered object):
		if(currentTutorial != null){
			currentTutorial.ReEnableObjects();
			
			// also, Check if this is the final stage, and if so, then clear the tutorial:
			if(currentTutorial.finalStage){
				// The final stage clears progress to −1 and replaces the pilot before saving, so
				// the tutorial never resumes.
				ZenraviaScenes.TutorialEngaged = false;
				SaveLoadData.currentSaveData.TutorialProgress = -1;
				// Wipe out the previous pilot:
				CharRec.CreateNewPilot("Waldo P Barnstormer", 1, 1, 1, 1);
				
				SaveLoadData.SaveCurrentData();
			}
		}
		
		// Start the fade in:
		if(mainFadeManager != null){
			mainFadeManager.FadeOut();
		}
	}
	
	// Use this for initialization
	public virtual void Start (){
		// Register the callback:
		if(continueCallBack != null){
			// This hooks the continue button to this manager at startup, and it is only done when
			// a caller is assigned.
			continueCallBack.functionToCall = new MenuCallable(ContinueButtonCallBack);
		}
	}
	
	private void DoSetUpSutorialScreen(){
		if(currentTutorial != null){
			// Enable the zenravia and continue object:
			if(continueHideObjects != null){
				continueHideObjects.SetActive(true);
			}
			if(zenraviaHideObjects != null){
				zenraviaHideObjects.SetActive(true);
			}
			
			// Set up the arrow:
			SetUpArrow();
			
			// Translate the text and set it:
			string tutText = Translator.GetText(currentTutorial.text);
			// This is a bit of a hack. Some tutorial strings have start with an asterisk to stop the translator from
			// messing with them (becuase the translator will remove all underscores). The off chance asterisk needs to be
			// removed (eg. character name steps) it can be removed here:
			tutText = tutText.Replace("* ", string.Empty);
			ChangeText(tutText);
			
			
			// Hide the objects for this step:
			currentTutorial.HideObjects();
			
			// Start the fade in:
			if(mainFadeManager != null){
				mainFadeManager.FadeOut();
			}
		}
	}

	private void SetUpSutorialScreen(){ // non coroutine
		// Check if there is no fade manager or if this stage isn't meant to be faded:
		if(mainFadeManager == null || !currentTutorial.shouldStageFade){
			DoSetUpSutorialScreen(); 
		}else{
			// Start the fade in on
			mainFadeManager.fadeInCallBack = DoSetUpSutorialScreen;
			mainFadeManager.FadeIn();
		}
	}
	
	private void ChangeText(string tutorialString){
		// Format the text to take up the text box area:
		TextFormater.FitTextWithinWidth(tutorialString, tutorialTextMesh, tutorialTextLeft, tutorialTextRight);
	}
	
	
	// Callback for the continue button:
	public virtual void ContinueButtonCallBack(){
		// Hide the continue button:
		if(continueHideObjects != null){
			continueHideObjects.SetActive(false);
		}
	}
	
	// This method will set up the arrow for the current state:
	private void SetUpArrow(){
		// Change the arrow position if there is an arrow, step, and arrow position:
		if(arrowManager != null && currentTutorial != null){
			if(currentTutorial.arrowLocation != null){
				// A stage with no arrow location hides the arrow instead of leaving it at the
				// previous stage's spot.
				arrowManager.SetArrowLocation(currentTutorial.arrowLocation.position, currentTutorial.arrowPointsLeft);
			}else{
				// Hide the arrow:
				arrowManager.HideArrow();
			}
		}
	}
	
	// Fades an objct out or in depending upon the input:
	private void StartSingleFade(bool fadeOut, ObjectFadeManager fadeManager){
		if(fadeManager != null){
			if(fadeOut){
				fadeManager.FadeOut();
			}else{
				fadeManager.FadeIn();
			}
		}
	}
}
