using UnityEngine;

/// <summary>
/// Raises the selected pilot's skills after a mission, one point a skill while below MaxSkill (the
/// highest named skill, "#FlyingSkill8"): a won dogfight trains flying and shooting; a won bombing
/// run mechanics, and stamina if secondary targets were hit; a won strafing run shooting, flying
/// if at least half the secondary targets fell, and stamina if the plane came back unhurt.
/// </summary>
public static class SkillAjust
{
	public const int MaxSkill = 8;
	public const float FullHealth = 100f;

	static PilotRecord Pilot()
	{
		return SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected];
	}

	static int Raise(int skill)
	{
		return skill < MaxSkill ? skill + 1 : skill;
	}

	public static void CompletedDogfight(bool won)
	{
		if (!won)
			return;
		Pilot().FlyingSkill = Raise(Pilot().FlyingSkill);
		Pilot().ShootingSkill = Raise(Pilot().ShootingSkill);
	}

	public static void CompletedBombing(bool won, int secondaryHits)
	{
		if (!won)
			return;
		Pilot().MechSkill = Raise(Pilot().MechSkill);
		if (secondaryHits > 0)
			Pilot().StaminaSkill = Raise(Pilot().StaminaSkill);
	}

	public static void CompletedStrafing(bool won, float secondaryPercent, float health)
	{
		if (!won)
			return;
		Pilot().ShootingSkill = Raise(Pilot().ShootingSkill);
		if (secondaryPercent >= 50f)
			Pilot().FlyingSkill = Raise(Pilot().FlyingSkill);
		if (health >= FullHealth)
			Pilot().StaminaSkill = Raise(Pilot().StaminaSkill);
	}
}
