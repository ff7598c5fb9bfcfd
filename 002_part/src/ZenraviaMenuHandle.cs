using UnityEngine;

[System.Serializable]
public class ZenraviaMenuHandle : MobileMenuHandle {

	public TextMesh zenraviaStoryText;
	public Transform zenraviaTextLeft;
	public Transform zenraviaTextRight; 
	
	public GameObject continueButton;
 	public GameObject yesNoButtons;
	
	public override void StartMenu ()
	{
		base.StartMenu ();
		
		//setup the text variables
		SetUpZenraviaState();
			
		
		if (zenraviaStoryText != null)
		{
			if (zenraviaTextLeft == null || zenraviaTextRight == null)
			{
				// Without both anchors, the text is shown unwrapped.
				zenraviaStoryText.text = GetZenraviaText();
			}
			else
			{
				TextFormater.FitTextWithinWidth(GetZenraviaText(),zenraviaStoryText,zenraviaTextLeft,zenraviaTextRight);
			}
		}
		
		//buttons
		SetUpButtons();
	}
	
	public override void EndMenu ()
	{
		base.EndMenu ();
		
		if (zenraviaStoryText != null)
		{
			zenraviaStoryText.text = string.Empty;
		}
		
		HideButtons();
	}
	
	//setup what buttons to show
	private void SetUpButtons()
	{
		//hide them first
		HideButtons();
	
		//if tutorial ->(yes then go  
		if (ZenraviaScenes.TutorialEngaged)
		{
			// On a tutorial win only continue is shown; otherwise yes/no offers a retry.
			if (ZenraviaScenes.WinLose)
			{
				if (continueButton != null)
				{
					continueButton.SetActive(true);
				}
			}
			else
			{
				if (yesNoButtons != null)
				{
					yesNoButtons.SetActive(true);
				}
			}
		}
		//else standard continue
		else
		{
			if (continueButton != null)
			{
				continueButton.SetActive(true);
			}
		}
	}
	
	//hide all buttons to start with
	private void HideButtons()
	{
		if (continueButton != null)
		{
			continueButton.SetActive(false);
		}
		
		if (yesNoButtons != null)
		{
			yesNoButtons.SetActive(false);
		}
	}
	
	//get correct Zenravia Text (based on the zenravia state)
	private string GetZenraviaText()
	{
		if (ZenraviaScenes.ZenraviaState == 0)
		{
			return GetTutorialText();	
		}
	
		if (ZenraviaScenes.ZenraviaState >= 1 && ZenraviaScenes.ZenraviaState <= 5)
		{
			return GetPromotionText();
		}
		
		if (ZenraviaScenes.ZenraviaState == 6)
		{
			return GetDissmissedText();
		}	
		
		// States 7–8 are warnings from reprimands, and 9–11 are warnings from failed missions.
		// State 6 and state 11 dismiss the pilot.
		if (ZenraviaScenes.ZenraviaState >= 7 && ZenraviaScenes.ZenraviaState <= 8)
		{
			return GetRepromandsText();
		}
	
		if (ZenraviaScenes.ZenraviaState >= 9 && ZenraviaScenes.ZenraviaState <= 11)
		{
			return GetFailedMissionsText();
		}
		
		return null;
	}
	
	//set up the varibale Zenravia state (for todays speech)
	private void SetUpZenraviaState()
	{
		//check for tutorial
		if (ZenraviaScenes.TutorialEngaged)
		{
			ZenraviaScenes.ZenraviaState = 0;
		}
		else if (ZenraviaScenes.CurrentReppCount > 0 && ZenraviaScenes.NewRepromand)
		{
			
			// One reprimand maps to state 8 (first warning), two to state 7 (second warning), and
			// three or more to dismissal.
			if (ZenraviaScenes.CurrentReppCount == 1)
			{
				ZenraviaScenes.ZenraviaState = 8;
			}
			else if (ZenraviaScenes.CurrentReppCount == 2)
			{
				ZenraviaScenes.ZenraviaState = 7;
			}
			else
			{
				ZenraviaScenes.ZenraviaState = 6;
			}
		}
		else if (SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow >= 3)
		{
			if (SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow == 3)
			{
				ZenraviaScenes.ZenraviaState = 9;
			}
			else if (SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow == 4)
			{
				ZenraviaScenes.ZenraviaState = 10;
			}
			else if (SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow == 5)
			{
				ZenraviaScenes.ZenraviaState = 11;
			}
		}
	}
	
	//gets the text for the tutorial speech 
	private string GetTutorialText()
	{
		if (ZenraviaScenes.WinLose)
		{
			// As the lesson's own end: the first two lead on to the next lesson.
			return Translator.GetText(SaveLoadData.currentSaveData.TutorialsComplete == 0 || SaveLoadData.currentSaveData.TutorialsComplete == 1 ? "#TutVicNext" : "#TutVic");
		}
		
		return Translator.GetText("#retrytutorial");
	}
	
	//gets the text for the promotion speech
	private string GetPromotionText()
	{
		if (ZenraviaScenes.ZenraviaState == 1)
		{
			return Translator.GetText("#GetAce");
		}
		
		if (ZenraviaScenes.ZenraviaState == 2)
		{
			return Translator.GetText("#GetFirstLue");
		}
		
		if (ZenraviaScenes.ZenraviaState == 3)
		{
			return Translator.GetText("#GetCaptain");
		}
		
		if (ZenraviaScenes.ZenraviaState == 4)
		{
			return Translator.GetText("#GetMajor");
		}
		
		if (ZenraviaScenes.ZenraviaState == 5)
		{
			return Translator.GetText("#GetCol");
		}
		
		//should never happen
		return null;
	}
	
	//gets the text for the repramands
	private string GetRepromandsText()
	{
		if (ZenraviaScenes.ZenraviaState == 7) //second warning
		{
			return Translator.GetText("#Warning2");
		}
		
		if (ZenraviaScenes.ZenraviaState == 8) //first warning
		{
			return Translator.GetText("#Warning1");
		}
		
		//should not happen
		return null;
	}
	
	//gets the text for when the pilot is dismissed
	private string GetDissmissedText()
	{
		return Translator.GetText("#GetDissmiss");
	}

	//gets the text for failed missions (examples 3,4 or 5)
	private string GetFailedMissionsText()
	{
		if (ZenraviaScenes.ZenraviaState == 9)
		{
			return Translator.GetText("#Warning1");
		}
		
		if (ZenraviaScenes.ZenraviaState == 10)
		{
			return Translator.GetText("#Warning2");
		}
		
		if (ZenraviaScenes.ZenraviaState == 11)
		{
			return Translator.GetText("#GetDissmiss");
		}
		
		//should not happen
		return null;
	}
}
