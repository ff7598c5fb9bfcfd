/*
 * Fills one leaderboard row with a pilot's name and kill count, and marks dead pilots. Unassigned
 * fields are skipped.
 */
using System;
using UnityEngine;
[Serializable]
public class MobileTopTenPilotItem : MonoBehaviour
{
	public TextMesh pilotNameText;
	public TextMesh killsText;
	public GameObject deadLineObject;
	public MobileTopTenPilotItem()
	{
	}
	public virtual void SetUp(string pilotName, int kills, bool isAlive)
	{
		if (pilotNameText != null)
		{
			pilotNameText.text = pilotName;
		}
		if (killsText != null)
		{
			killsText.text = kills.ToString();
		}
		// The dead-line object is shown when the pilot is dead.
		if (deadLineObject != null)
		{
			deadLineObject.SetActive(!isAlive);
		}
	}
	public virtual void Main()
	{
	}
}
