/*
 * Fills one row of the pilot roster from the values passed to SetUp. Each display field is
 * optional and is skipped when unassigned.
 */
using System;
using Boo.Lang;
using UnityEngine;
[Serializable]
public class MobileRosterPilotItem : MonoBehaviour
{
	public TextMesh pilotNameText;
	public Color playerPilotTextColor;
	public TextMesh missionText;
	public TextMesh killsText;
	public TextMesh repromandsText;
	public GameObject backgroundObject;
	public MobileRosterPilotItem()
	{
		playerPilotTextColor = Color.white;
	}
	/// <summary>
	/// Player rows get playerPilotTextColor and a visible background, while other rows keep the
	/// name's current colour and hide the background. Reprimands show as one R each: 3 gives RRR,
	/// and zero or less gives empty text.
	/// </summary>
	public virtual void SetUp(string pilotName, int missions, int kills, int noOfReprimands, bool isPlayer)
	{
		if (pilotNameText != null)
		{
			pilotNameText.text = pilotName;
			if (isPlayer)
			{
				pilotNameText.color = playerPilotTextColor;
			}
		}
		if (missionText != null)
		{
			missionText.text = missions.ToString();
		}
		if (killsText != null)
		{
			killsText.text = kills.ToString();
		}
		if (repromandsText != null)
		{
			string reprimandMarks = string.Empty;
			for (int i = 0; i < noOfReprimands; i++)
			{
				reprimandMarks = reprimandMarks + "R";
			}
			repromandsText.text = reprimandMarks;
		}
		if (backgroundObject != null)
		{
			backgroundObject.SetActive(isPlayer);
		}
	}
	public virtual void Main()
	{
	}
}
