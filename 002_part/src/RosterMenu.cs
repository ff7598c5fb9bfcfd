using UnityEngine;

/// <summary>
/// The PC squadron roster, behind RosterMenuAction: row 0 is the player's pilot, the rest his
/// wingmen. Continue goes on to the diary, back to the main menu.
/// </summary>
[System.Serializable]
public class RosterMenu : MonoBehaviour
{
	public TextMesh[] nameTexts = new TextMesh[0];
	public TextMesh[] killTexts = new TextMesh[0];
	public string continueLevel = "DiaryNew";
	public string backLevel = "MainMenu";

	public virtual void Start()
	{
		for (int i = 0; i < nameTexts.Length; i++)
		{
			string pilotName = string.Empty;
			string kills = string.Empty;
			if (i == 0)
			{
				pilotName = CharRec.GetPlayerRank(GlobalVars.PlayerSellected) + " " + CharRec.RequestSpecificName(GlobalVars.PlayerSellected);
				kills = CharRec.RequestKIllCount(GlobalVars.PlayerSellected).ToString();
			}
			else if (i - 1 < SquadronRec.HowManyRoster())
			{
				pilotName = SquadronRec.GenerateSpecificRank(i - 1) + " " + SquadronRec.GetSpecificName(i - 1);
				kills = SquadronRec.GetSpecificKills(i - 1);
			}
			if (nameTexts[i] != null) nameTexts[i].text = pilotName;
			if (i < killTexts.Length && killTexts[i] != null) killTexts[i].text = kills;
		}
	}

	public virtual void ContinueButton()
	{
		Loading.LoadLevel(continueLevel);
	}

	public virtual void BackButton()
	{
		Application.LoadLevel(backLevel);
	}
}
