using UnityEngine;

/// <summary>
/// The skill-points part of the PC main menu: a new pilot shares TotalPoints among the four skill
/// bars (flying, mechanics, stamina, shooting, as CharRec.CreateNewPilot takes them); FreePoints
/// are the points not yet given.
/// </summary>
[System.Serializable]
public class MainMenuparent : MonoBehaviour
{
	public AssignSkillSliderBarAction[] skillBars = new AssignSkillSliderBarAction[4];
	public int TotalPoints = 12;
	public int FreePoints;

	/// <summary>
	/// Called when a bar has moved: when the bars now hold more than TotalPoints, the moved bar
	/// gives the excess back.
	/// </summary>
	public virtual void SkillBarMoved(int bar)
	{
		int used = UsedPoints();
		if (used > TotalPoints)
		{
			skillBars[bar].SetCurrentPoints(skillBars[bar].currentNumberOfPoints - (used - TotalPoints));
			used = UsedPoints();
		}
		FreePoints = TotalPoints - used;
	}

	protected int UsedPoints()
	{
		int used = 0;
		for (int i = 0; i < skillBars.Length; i++)
			if (skillBars[i] != null)
				used += skillBars[i].currentNumberOfPoints;
		return used;
	}
}
