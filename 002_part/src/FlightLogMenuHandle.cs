using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Menu shown after a mission; each SetUp method fills one of the dogfight, bombing or strafing
/// panels and then reports the result to SkillAjust.
/// </summary>
[System.Serializable]
public class FlightLogMenuHandle : MobileMenuHandle 
{
	public TextMesh missionDate;						// Mission date text
	
	public TextMesh missionSuccessText;					// Success of the mission mesh
	public Color successTextColor = Color.green;		// Color for success text
	public Color failTextColor = Color.red;				// Color for failure text
	
	public TextMesh baseText;							// Text displaying the location of hte mission
	public TextMesh missionTypeText;					// Text to dispaly the mission type
	
	//dogfight
	public GameObject dogfightRoot;						// Dog fighting text
	
	public GameObject dogfightListObject;				// Prefab
	public float dogfightListObjectHeight = 35.0f;		// Height of the item
	public Transform dogfightPioltListRoot;				// Root position of the list
	
	public TextMesh dogfightCommentsText;				// Dogfight comments
	
	/// <summary>
	/// Items created for the dogfight list, kept so the next SetUpDogfightLog can destroy them
	/// before rebuilding.
	/// </summary>
	private List<GameObject> dogfightListObjectsCreated = new List<GameObject>();	// List of the items added
	
	//bombing
	public GameObject bombingRoot;						// Bombing text
	
	public TextMesh bombingPilotName;					// Bomber pilots name
	public TextMesh bombingBombsDropped;				// Amount of bombs dropped
	public TextMesh bombingBombsCarried;				// Amount of bombs carried
	public TextMesh bombingPilotStatus;					// Statis of the pilot
	
	public GameObject bombingListObject;				// Prefab
	public float bombingListObjectHeight = 35.0f;		// Height of the item
	public Transform bombingPrimaryListRoot;			// Root position of the list
	public Transform bombingeSecondaryListRoot;			// Root position of the list
	
	private List<GameObject> bombingListObjectsCreated = new List<GameObject>();	// List of the items added
	
	//strafing
	public GameObject strafeRoot;						// Strafe text
	
	public TextMesh strafePilotName;					// Strafing pilots name
	public TextMesh strafeRoundsText;					// Amount of rounds fired
	public TextMesh strafeRoundsHit;					// Amount of rounds hit
	public TextMesh strafePilotStatus;					// Statis of the pilot
	
	public GameObject strafeListObject;					// Prefab
	public float strafeListObjectHeight = 35.0f;		// Height of the item
	public Transform strafePrimaryListRoot;				// Root position of the list
	public Transform strafeSecondaryListRoot;			// Root position of the list
	
	private List<GameObject> strafeListObjectsCreated = new List<GameObject>();	// List of the items added
	
	// Medals
	public bool medalNeeded = false;					// A promotion is due: the commander's page is shown
	
	// Kills that make the pilot an ace, then a Lieutenant, Captain, Major and Lieutenant Colonel
	// (Translator.TranslateRank): the commander's promotion speeches, ZenraviaState 1 to 5.
	private static int[] promotionKills = {5, 13, 28, 34, 67};
	
	/// <summary>
	/// Fills the log of the mission just flown (Diary.CurrentMissionStuff's kind), records the
	/// mission (ScoreCalc.SaveandReset), and sets what the continue button routes on: a failure, a
	/// reprimand, a promotion (medalNeeded, for the commander's page) and a medal.
	/// </summary>
	public override void StartMenu ()
	{
		base.StartMenu ();
		PilotRecord pilot = SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected];
		int killsBefore = pilot.Kills;
		bool won;
		if (Diary.CurrentMissionStuff[0] == '2')
		{
			SetUpStrafingLog();
			won = ScoreCalcStrafing.Success();
			ZenraviaScenes.NewRepromand = ScoreCalcStrafing.RedCrossDamaged > 0;
		}
		else if (Diary.CurrentMissionStuff[0] == '3')
		{
			SetUpBombingLog();
			won = ScoreCalcBombing.WonOrNot();
			ZenraviaScenes.NewRepromand = false;
		}
		else
		{
			ScoreCalc.CalculateConclusionText();
			SetUpDogfightLog();
			won = ScoreCalc.levelWon;
			ZenraviaScenes.NewRepromand = LvlEnd.Repromanded;
		}
		ScoreCalc.SaveandReset();
		ZenraviaScenes.NewFailedMiss = !won;
		if (ZenraviaScenes.NewRepromand)
			pilot.Reprimands += 1;
		ZenraviaScenes.CurrentReppCount = pilot.Reprimands;
		medalNeeded = false;
		for (int i = 0; i < promotionKills.Length; i++)
		{
			if (killsBefore < promotionKills[i] && pilot.Kills >= promotionKills[i])
			{
				medalNeeded = true;
				ZenraviaScenes.ZenraviaState = i + 1;
			}
		}
		MedalGet.CheckForMedal(killsBefore, pilot.Kills);
	}
	
	public override void  EndMenu ()
	{
		// Clearup specifics here
		
		base.EndMenu ();
	}
	
	/// <summary>
	/// Builds the player row followed by one row per ally, each placed dogfightListObjectHeight
	/// lower than the last.
	/// </summary>
	private void SetUpDogfightLog()
	{
		// Turn on the root item for the dog fighting cam and menu
		if(dogfightRoot != null && strafeRoot != null && bombingRoot != null)
		{
			dogfightRoot.SetActive(true);
			strafeRoot.SetActive(false);
			bombingRoot.SetActive(false);
		}
		
		// Clean out the list
		ClearGameObjectList(dogfightListObjectsCreated);
		
		// Create a list of player pilot stats
		if(dogfightListObject != null && dogfightPioltListRoot != null)
		{
			// Rows run downward from the list root: with a height of 35 the player sits at 0, the
			// first ally at -35, the second at -70.
			float height = 0.0f;
			
			// create the player
			GameObject newObject = Instantiate(dogfightListObject) as GameObject;
			if(newObject != null)
			{
				newObject.transform.parent = dogfightPioltListRoot;
				newObject.transform.localPosition = 
					new Vector3(0.0f, height, 0.0f);
				
				FlightLogFighterPilotItem playerItem = newObject.GetComponent<FlightLogFighterPilotItem>();
				if(playerItem)
				{
					playerItem.nameText.text = CharRec.GetPlayerRank(GlobalVars.PlayerSellected) + " " + CharRec.RequestSpecificName(GlobalVars.PlayerSellected);	// Name
					// PlayerKills04 is shown separately as balloons, so it is subtracted here to
					// keep it out of the kills column.
					playerItem.killsText.text = (ScoreCalc.GetPlayerKills () - ScoreCalc.PlayerKills04).ToString();	// max 45
					playerItem.statusText.text = ScoreCalc.GetPlayerState();	// Is hurt, red cross points
					playerItem.balloonsText.text = ScoreCalc.PlayerKills04.ToString();
					playerItem.TriggerLocationUpdate();
				}
				
				dogfightListObjectsCreated.Add(newObject);
				
				height -= dogfightListObjectHeight;
			}
			
			// create player allies
			int maxPilots = Diary.HowManyAllyPilots();
			for(int index = 0; index < maxPilots; index++)
			{
				// create the object
				newObject = Instantiate(dogfightListObject) as GameObject;
				if(newObject != null)
				{
					newObject.transform.parent = dogfightPioltListRoot;
					newObject.transform.localPosition = 
						new Vector3(0.0f, height, 0.0f);
					
					FlightLogFighterPilotItem allyItem = newObject.GetComponent<FlightLogFighterPilotItem>();
					if(allyItem)
					{
						allyItem.nameText.text = Diary.GetAllyRankFromPossInList(index + 1) + " " + Diary.GetPilotName(index);	// Name
						// Balloon kills are subtracted in the same way as for the player, so the
						// two columns never count the same kill.
						allyItem.killsText.text = (ScoreCalc.AllyKillsGet(index) - ScoreCalc.AllyKillsGetBalloons(index)).ToString();	// max 45
						allyItem.statusText.text = ScoreCalc.AllyStateGetFormated(index).ToString();	// Is hurt, red cross points
						allyItem.balloonsText.text = ScoreCalc.AllyKillsGetBalloons(index).ToString();
						allyItem.TriggerLocationUpdate();
					}
					
					dogfightListObjectsCreated.Add(newObject);
					
					height -= dogfightListObjectHeight;
				}
			}
		}
		
		if(dogfightCommentsText != null)
			dogfightCommentsText.text = ScoreCalc.LevelConclusionText;
		
		// Unlock any items here
		SkillAjust.CompletedDogfight(LvlEnd.DogfightWon);
	}
	
	/// <summary>
	/// Builds the bomber summary, a row for every primary target, and a row for each secondary
	/// target type with a nonzero total.
	/// </summary>
	private void SetUpBombingLog()
	{
		// Turn on the root item for the bombing menu
		if(dogfightRoot != null && strafeRoot != null && bombingRoot != null)
		{
			dogfightRoot.SetActive(false);
			strafeRoot.SetActive(false);
			bombingRoot.SetActive(true);
		}
		
		// Clean out the list
		ClearGameObjectList(bombingListObjectsCreated);
		
		if(bombingPilotName != null)
			bombingPilotName.text = CharRec.GetPlayerRank(GlobalVars.PlayerSellected) + " " + CharRec.RequestSpecificName(GlobalVars.PlayerSellected);
		if(bombingBombsDropped != null)
			bombingBombsDropped.text = ScoreCalcBombing.UsedBombs.ToString();
		
		if(bombingBombsCarried != null)
			bombingBombsCarried.text = ScoreCalcBombing.startingNumberOfBombs.ToString();
		if(bombingPilotStatus != null)
			bombingPilotStatus.text = ScoreCalcBombing.GetPlayerState();
		
		// Primary and secondary lists each start at 0 because they hang from separate roots.
		float height = 0.0f;
		
		if(bombingListObject != null && bombingPrimaryListRoot != null)
		{
			PrimeTargets[] primTarget = ScoreCalcBombing.GetPrimeData ();
			
			for(int index = 0; index < primTarget.Length; index++)
			{
				// create the list item
				GameObject newObject = Instantiate(bombingListObject) as GameObject;
				if(newObject != null)
				{
					newObject.transform.parent = bombingPrimaryListRoot;
					newObject.transform.localPosition = new Vector3(0.0f, height, 0.0f);
					
					FlightLogFighterPilotItem item = newObject.GetComponent<FlightLogFighterPilotItem>();
					if(item)
					{
						if(item.nameText != null)
							item.nameText.text = Translator.GetText("#" + primTarget[index].Name.ToString());	// name
						
						if(item.killsText != null)
							if(primTarget[index].State == true)	// Passed
								item.killsText.text = Translator.GetText("#Yes");
							else
								item.killsText.text = Translator.GetText("#No");
						
						if(item.statusText != null)	// Status
							item.statusText.text = string.Empty;
					}
					
					// This call is outside the null check on item, so the prefab must carry a
					// FlightLogFighterPilotItem.
					item.TriggerLocationUpdate();
				}
				
				// The row is recorded and the height moves down even when Instantiate returned
				// null, so a failed item still leaves a gap.
				bombingListObjectsCreated.Add(newObject);
				
				height -= bombingListObjectHeight;
			}
		}
		
		// Secondary list
		if(bombingListObject != null && bombingeSecondaryListRoot != null)
		{
			height = 0.0f;
			
			SecTargets[] secData = ScoreCalcBombing.GetSecondaryData ();
			
			if(secData.Length > 0)
			{
				for(int index = 0; index < secData.Length; index++)
				{
					// Target types with a total of zero get no row and take no vertical space.
					if(secData [index].Total > 0)
					{
						// create the list item
						GameObject newObject = Instantiate(bombingListObject) as GameObject;
						if(newObject != null)
						{
							newObject.transform.parent = bombingeSecondaryListRoot;
							newObject.transform.localPosition = new Vector3(0.0f, height, 0.0f);
							
							FlightLogFighterPilotItem item = newObject.GetComponent<FlightLogFighterPilotItem>();
							if(item)
							{
								if(item.nameText != null && item.killsText != null && item.statusText != null)
								{
									// Display name
									if(secData[index].Name == BombingEnemyTypes.AIR_ATTACKERS)
										item.nameText.text = Translator.GetText("#PLANES") + "(" + secData[index].Total.ToString() + ")";
									else
										item.nameText.text = Translator.GetText("#" + secData[index].Name.ToString()) + "(" + secData[index].Total.ToString() + ")";
									
									// Display kills
									item.killsText.text = secData [index].Killed.ToString();
									
									// Display status
									item.statusText.text = string.Empty;
								}
								
								item.TriggerLocationUpdate();
							}
						}
						
						bombingListObjectsCreated.Add(newObject);
						
						height -= bombingListObjectHeight;
					}
				}
			}
			else
			{
				// create the list item
				GameObject newObject = Instantiate(bombingListObject) as GameObject;
				if(newObject != null)
				{
					newObject.transform.parent = bombingeSecondaryListRoot;
					newObject.transform.localPosition = new Vector3(0.0f, height, 0.0f);
					
					FlightLogFighterPilotItem item = newObject.GetComponent<FlightLogFighterPilotItem>();
					if(item)
					{
						if(item.nameText != null && item.killsText != null && item.statusText != null)
						{
							// Display name
							item.nameText.text = Translator.GetText("#None");
							
							// Display kills
							item.killsText.text = string.Empty;
							
							// Display status
							item.statusText.text = string.Empty;
						}
						
						item.TriggerLocationUpdate();
					}
					
					bombingListObjectsCreated.Add(newObject);
				}
			}
		}
		
		// Unlock any items here
		SkillAjust.CompletedBombing(ScoreCalcBombing.WonOrNot (), ScoreCalcBombing.GetSecondryHits ());
	}
	
	/// <summary>
	/// Builds the strafing summary: accuracy, a status based on Red Cross damage, one primary
	/// target row and the secondary target rows.
	/// </summary>
	private void SetUpStrafingLog()
	{
		// Turn on the root item for the strafing menu
		if(dogfightRoot != null && strafeRoot != null && bombingRoot != null)
		{
			dogfightRoot.SetActive(false);
			strafeRoot.SetActive(true);
			bombingRoot.SetActive(false);
		}
		
		// Clean out the list
		ClearGameObjectList(strafeListObjectsCreated);
		
		if(strafePilotName != null)
			strafePilotName.text = CharRec.GetPlayerRank(GlobalVars.PlayerSellected) + " " + CharRec.RequestSpecificName(GlobalVars.PlayerSellected);
		
		if(strafeRoundsText != null)
			strafeRoundsText.text = ScoreCalcStrafing.GettotalShots ().ToString();
		
		if(strafeRoundsHit != null)
		{
			// Both counts must be positive; zero shots would divide by zero and zero hits already
			// gives 0%.
			if(ScoreCalcStrafing.GettotalShots () > 0 && ScoreCalcStrafing.GettotalHits () > 0)
			{
				// The result is truncated, not rounded: 3 hits from 7 shots gives 42.86, shown as
				// 42%.
				int percent = (int)((100.0f / ScoreCalcStrafing.GettotalShots ()) * ScoreCalcStrafing.GettotalHits ());
				strafeRoundsHit.text = percent.ToString() + "%";
			}
			else
				strafeRoundsHit.text = "0%";
		}
		
		if(strafePilotStatus != null)
		{
			// Any Red Cross damage at all changes the status from Ok to Reprimanded.
			if(ScoreCalcStrafing.RedCrossDamaged == 0)	// Status
				strafePilotStatus.text = Translator.GetText("#Ok");
			else
				strafePilotStatus.text = Translator.GetText("#Reprimanded");
		}
		
		if(strafeListObject != null && strafePrimaryListRoot != null)
		{
			// create the list item
			GameObject newObject = Instantiate(strafeListObject) as GameObject;
			if(newObject != null)
			{
				newObject.transform.parent = strafePrimaryListRoot;
				newObject.transform.localPosition = Vector3.zero;
				
				FlightLogFighterPilotItem item = newObject.GetComponent<FlightLogFighterPilotItem>();
				if(item)
				{
					int total = ScoreCalcStrafing.GetTotalInt (ScoreCalcStrafing.PrimaryTarget);
					int hits = ScoreCalcStrafing.GetHitsInt (ScoreCalcStrafing.PrimaryTarget);
					
					if(item.nameText != null)
						item.nameText.text = ScoreCalcStrafing.GetPrimary() + " (" + total.ToString() + ")";	// name
					
					if(item.killsText != null)
						item.killsText.text = hits.ToString();	// hits
					
					if(item.statusText != null)	// Percent hit
					{
						// Zero hits gets a fixed "0%" because the "#." format would show an empty
						// string for 0.
						if(hits == 0)
							item.statusText.text = "0%";
						else
							item.statusText.text = (100.0f / total * hits).ToString("#.") + "%";;
					}
					
					item.TriggerLocationUpdate();
				}
				
				strafeListObjectsCreated.Add(newObject);
			}
		}
		
		// Secondry targets
		if(strafeListObject != null && strafeSecondaryListRoot != null)
		{
			float height = 0.0f;
			
			LevelLayoutData.EnemyTypes[] targets = ScoreCalcStrafing.GetSecondaryTargets();
			
			if(targets.Length > 0)
			{
				for(int index = 0; index < targets.Length; index++)
				{
					// create the list item
					GameObject newObject = Instantiate(strafeListObject) as GameObject;
					if(newObject != null)
					{
						newObject.transform.parent = strafeSecondaryListRoot;
						newObject.transform.localPosition = new Vector3(0.0f, height, 0.0f);
						
						FlightLogFighterPilotItem item = newObject.GetComponent<FlightLogFighterPilotItem>();
						if(item)
						{
							int total = ScoreCalcStrafing.GetTotalInt (targets [index]);
							int hits = ScoreCalcStrafing.GetHitsInt (targets [index]);
							
							item.nameText.text = ScoreCalcStrafing.GetSecondaryName(targets [index]) + "(" + total.ToString() + ")";	// name
							
							item.killsText.text = hits.ToString();	// hits
							
							// Percent hit
							if(hits == 0)
								item.statusText.text = "0%";
							else
								item.statusText.text = (100.0f / total * hits).ToString("#.") + "%";;
							
							item.TriggerLocationUpdate();
						}
						
						strafeListObjectsCreated.Add(newObject);
					}
					
					// The height moves down even when Instantiate failed, keeping each row's slot
					// tied to its index.
					height -= strafeListObjectHeight;
				}
			}
			else
			{
				// create the list item
				GameObject newObject = Instantiate(strafeListObject) as GameObject;
				if(newObject != null)
				{
					newObject.transform.parent = strafeSecondaryListRoot;
					newObject.transform.localPosition = new Vector3(0.0f, height, 0.0f);
					
					FlightLogFighterPilotItem item = newObject.GetComponent<FlightLogFighterPilotItem>();
					if(item)
					{
						if(item.nameText != null && item.killsText != null && item.statusText != null)
						{
							// Display name
							item.nameText.text = Translator.GetText("#None");
							
							// Display kills
							item.killsText.text = string.Empty;
							
							// Display status
							item.statusText.text = string.Empty;
						}
						
						item.TriggerLocationUpdate();
					}
					
					strafeListObjectsCreated.Add(newObject);
				}
			}
		}
		
		// Unlock any items here
		SkillAjust.CompletedStrafing(ScoreCalcStrafing.Success (), ScoreCalcStrafing.OverallSecondryPercent(), ScoreCalcStrafing.CurrentHealth);
	}
	
	/// <summary>
	/// Destroys every listed object still alive and empties the list; entries already destroyed are
	/// skipped.
	/// </summary>
	private void ClearGameObjectList(List<GameObject> goList)
	{
		for(int i = 0; i < goList.Count; i++)
			if(goList[i] != null)
				GameObject.Destroy(goList[i]);
		goList.Clear();
	}
}
