using UnityEngine;

/// <summary>
/// The PC mission briefing, behind MissionBriefingAction (twin of MissionBrifingHandle): it makes
/// the campaign's next mission the one in hand, shows its objectives, flight, date and the
/// pilot's record, and sets up its targets. Continue flies it by its kind ('1' dogfight,
/// '2' strafing, '3' bombing); back returns to the diary.
/// </summary>
[System.Serializable]
public class MissionBriefing : MonoBehaviour
{
	public TextMesh primaryTargetText;
	public TextMesh flightGroupText;
	public TextMesh secondaryTargetsText;
	public TextMesh dateText;
	public TextMesh missionsText;
	public TextMesh killsText;
	public string backLevel = "DiaryNew";

	public virtual void Start()
	{
		Diary.SetCurrentMission(SaveLoadData.currentSaveData.MissionUpto);
		GetDogfightInfo.LoadLevelDetails(SaveLoadData.currentSaveData.MissionUpto);
		if (primaryTargetText != null) primaryTargetText.text = Translator.GetCurrentObjective();
		if (flightGroupText != null) flightGroupText.text = Translator.GetMembersJoining();
		if (secondaryTargetsText != null) secondaryTargetsText.text = Translator.GetCurrentSubObjective();
		if (dateText != null) dateText.text = Diary.GetMissionDate();
		if (missionsText != null) missionsText.text = CharRec.TotalMissionsDone(GlobalVars.PlayerSellected).ToString();
		if (killsText != null) killsText.text = CharRec.RequestKIllCount(GlobalVars.PlayerSellected).ToString();
		if (Diary.CurrentMissionStuff[0] == '2')
			MissionBrifingHandle.SetUpScoreCalcStrafing(true);
		else if (Diary.CurrentMissionStuff[0] == '3')
		{
			string names = MissionBrifingHandle.SetUpScoreCalcBombing();
			if (secondaryTargetsText != null) secondaryTargetsText.text = names;
		}
	}

	public virtual void ContinueButton()
	{
		if (Diary.CurrentMissionStuff[0] == '2')
			Loading.LoadLevel("StrafeTest");
		else if (Diary.CurrentMissionStuff[0] == '3')
			Loading.LoadLevel("Bombing");
		else
			Loading.LoadLevel("DogfightPrefabTest");
	}

	public virtual void BackButton()
	{
		Loading.LoadLevel(backLevel);
	}
}
