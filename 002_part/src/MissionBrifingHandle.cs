/*
 * Fills the mission briefing for SaveLoadData's MissionUpto: objectives, flight group or secondary
 * targets, date, and the pilot's mission and kill totals. The first character of
 * Diary.CurrentMissionStuff selects the mission kind. Strafing and bombing set up their scoring
 * targets from per-level text files in Resources.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionBrifingHandle : MobileMenuHandle {
	
	public TextMesh primartTargetText;
	public TextMesh flightGroupText;
	public GameObject flightGroupRoot;
	public GameObject secondaryTargetsRoot;
	public TextMesh secondaryTargetsText;
	public TextMesh dateText;
	public TextMesh missionsText;
	public TextMesh killsText;
	public GameObject AvoidTextParent;

	public MissionBrifingHandle() {
	}

	public override void StartMenu()
	{
		base.StartMenu();
		Diary.SetCurrentMission(SaveLoadData.currentSaveData.MissionUpto);
		// Mission kind '1' hides the avoid text, and every other kind shows it.
		if (Diary.CurrentMissionStuff[0] == '1') {
			if (this.AvoidTextParent != null) {
				this.AvoidTextParent.SetActive(false);
			}
		} else if (this.AvoidTextParent != null) {
			this.AvoidTextParent.SetActive(true);
		}
		if (Diary.CurrentMissionStuff[0] == '2') {
			SetUpScoreCalcStrafing(true);
		}
		if (this.primartTargetText != null) {
			this.primartTargetText.text = Translator.GetCurrentObjective();
		}
		// Flight-group text and the secondary-target panel share space. A non-empty members string
		// shows the flight group and hides the secondary targets.
		bool hasFlightGroup = false;
		if (this.flightGroupText != null) {
			this.flightGroupText.text = Translator.GetMembersJoining();
			if (this.flightGroupText.text.Length > 0) {
				hasFlightGroup = true;
			}
		}
		if (this.secondaryTargetsText != null && this.secondaryTargetsRoot != null && this.flightGroupRoot != null) {
			this.secondaryTargetsRoot.SetActive(!hasFlightGroup);
			this.flightGroupRoot.SetActive(hasFlightGroup);
			this.secondaryTargetsText.text = Translator.GetCurrentSubObjective();
		}
		if (this.dateText != null) {
			this.dateText.text = Diary.GetMissionDate();
		}
		if (this.missionsText != null) {
			this.missionsText.text = CharRec.TotalMissionsDone(GlobalVars.PlayerSellected).ToString();
		}
		if (this.killsText != null) {
			this.killsText.text = CharRec.RequestKIllCount(GlobalVars.PlayerSellected).ToString();
		}
		GetDogfightInfo.LoadLevelDetails(SaveLoadData.currentSaveData.MissionUpto);
		// For bombing, the secondary text is replaced with the objective names that
		// SetUpScoreCalcBombing returns.
		if (Diary.CurrentMissionStuff[0] == '3') {
			this.secondaryTargetsText.text = SetUpScoreCalcBombing();
		}
	}

	public override void EndMenu()
	{
		base.EndMenu();
	}

	/// <summary>
	/// Sets the bombing run's secondary objectives from "BombingInfo" plus the level number, and
	/// returns their names, as the briefing shows them.
	/// </summary>
	public static string SetUpScoreCalcBombing()
	{
		// Characters 1 to 3 form the level number. For example, "3042" gives "042", parsed as 42,
		// and loads "Level Files/BombingInfo42".
		int levelNumber = int.Parse(Diary.CurrentMissionStuff[1].ToString() + Diary.CurrentMissionStuff[2].ToString() + Diary.CurrentMissionStuff[3].ToString());
		string infoPath = "Level Files/BombingInfo" + levelNumber;
		TextAsset textAsset = Resources.Load(infoPath) as TextAsset;
		string[] fields = textAsset.text.Split(new char[]{ '|' });
		string objectivesText = null;
		// Field 0 of the '|'-separated file is skipped, and each later field becomes a secondary
		// objective.
		ScoreCalcBombing.secondaryObjectives = new BombingEnemyTypes[fields.Length - 1];
		ShowCurrentObjectives.SecondaryObjectives = string.Empty;
		for (int i = 1; i < fields.Length; i++) {
			ScoreCalcBombing.secondaryObjectives[i - 1] = ScoreCalcBombing.ConvertNameToType(fields[i]);
			// Each name is looked up as "#" plus the field and joined with ", ". For example,
			// "x|A|B" yields the translations of #A and #B separated by a comma. A "NONE" field
			// empties the returned text and sets the display to the translated "#None".
			if (fields[i] != "NONE") {
				ShowCurrentObjectives.SecondaryObjectives = ShowCurrentObjectives.SecondaryObjectives + Translator.GetText("#" + fields[i]);
				objectivesText += Translator.GetText("#" + fields[i]);
				if (i < fields.Length - 1) {
					ShowCurrentObjectives.SecondaryObjectives += ", ";
					objectivesText += ", ";
				}
			} else {
				objectivesText = string.Empty;
				ShowCurrentObjectives.SecondaryObjectives = Translator.GetText("#None");
			}
		}
		return objectivesText;
	}

	public static object SetUpScoreCalcStrafing(bool strafing)
	{
		int levelNumber = 0;
		try {
			// A level number that is not numeric makes the setup return without touching
			// ScoreCalcStrafing.
			levelNumber = int.Parse(Diary.CurrentMissionStuff[1].ToString() + Diary.CurrentMissionStuff[2].ToString() + Diary.CurrentMissionStuff[3].ToString());
		} catch (Exception) {
			return null;
		}
		string infoPath = string.Empty;
		if (strafing) {
			infoPath = "Level Files/StrafingInfo" + levelNumber;
		} else {
			infoPath = "Level Files/BombingInfo" + levelNumber;
		}
		// A missing resource leaves the strafing targets as they were.
		TextAsset textAsset = Resources.Load(infoPath) as TextAsset;
		if (textAsset != null) {
			string[] fields = textAsset.text.Split(new char[]{ '|' });
			if (fields.Length > 0) {
				if (strafing) {
					// Field 0 is parsed as the primary enemy type. Each later field j is stored as
					// secondary target j - 1 in an array sized to the remaining fields.
					ScoreCalcStrafing.SetPrimary((LevelLayoutData.EnemyTypes)Enum.Parse(typeof(LevelLayoutData.EnemyTypes), fields[0]));
					ScoreCalcStrafing.SecondryTargets = new LevelLayoutData.EnemyTypes[fields.Length - 1];
					for (int j = 1; j < fields.Length; j++) {
						ScoreCalcStrafing.SetSecondry((LevelLayoutData.EnemyTypes)Enum.Parse(typeof(LevelLayoutData.EnemyTypes), fields[j]), j - 1);
					}
				}
			}
		}
		// Null is returned on every path.
		return null;
	}

}
