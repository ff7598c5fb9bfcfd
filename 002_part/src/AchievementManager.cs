using UnityEngine;

/// <summary>
/// Records unlocked achievements. The platform's achievement service is out of reach, so the
/// names are kept in PlayerPrefs under "Achievements", separated by '|'.
/// </summary>
[System.Serializable]
public class AchievementManager : MonoBehaviour
{
	public void UnlockAchivement(string achievementName)
	{
		string unlocked = PlayerPrefs.GetString("Achievements");
		if (("|" + unlocked + "|").Contains("|" + achievementName + "|"))
			return;
		PlayerPrefs.SetString("Achievements", unlocked == "" ? achievementName : unlocked + "|" + achievementName);
	}

	public void ClearAchivements()
	{
		PlayerPrefs.DeleteKey("Achievements");
	}
}
