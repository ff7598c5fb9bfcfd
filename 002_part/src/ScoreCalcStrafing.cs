using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The tally of a strafing run. The briefing sets the targets (SetPrimary starts a new run); the
/// level counts each target placed (AddTarget) and destroyed (TargetDestroyed), each round fired
/// and hit, Red Cross damage and the plane's health (0-100).
/// </summary>
public static class ScoreCalcStrafing
{
	public static LevelLayoutData.EnemyTypes PrimaryTarget = LevelLayoutData.EnemyTypes.NA;
	public static LevelLayoutData.EnemyTypes[] SecondryTargets = new LevelLayoutData.EnemyTypes[0];
	public static int RedCrossDamaged;
	public static float CurrentHealth = 100f;
	public static int totalShots;
	public static int totalHits;
	static Dictionary<LevelLayoutData.EnemyTypes, int> totals = new Dictionary<LevelLayoutData.EnemyTypes, int>();
	static Dictionary<LevelLayoutData.EnemyTypes, int> destroyed = new Dictionary<LevelLayoutData.EnemyTypes, int>();

	public static void SetPrimary(LevelLayoutData.EnemyTypes target)
	{
		PrimaryTarget = target;
		SecondryTargets = new LevelLayoutData.EnemyTypes[0];
		RedCrossDamaged = 0;
		CurrentHealth = 100f;
		totalShots = 0;
		totalHits = 0;
		totals.Clear();
		destroyed.Clear();
	}

	public static void SetSecondry(LevelLayoutData.EnemyTypes target, int index)
	{
		SecondryTargets[index] = target;
	}

	public static void AddTarget(LevelLayoutData.EnemyTypes target)
	{
		totals[target] = GetTotalInt(target) + 1;
	}

	public static void TargetDestroyed(LevelLayoutData.EnemyTypes target)
	{
		destroyed[target] = GetHitsInt(target) + 1;
	}

	public static int GetTotalInt(LevelLayoutData.EnemyTypes target)
	{
		return totals.ContainsKey(target) ? totals[target] : 0;
	}

	public static int GetHitsInt(LevelLayoutData.EnemyTypes target)
	{
		return destroyed.ContainsKey(target) ? destroyed[target] : 0;
	}

	public static string GetPrimary()
	{
		return Translator.GetStrafeTarg(PrimaryTarget.ToString());
	}

	public static LevelLayoutData.EnemyTypes[] GetSecondaryTargets()
	{
		return SecondryTargets;
	}

	public static string GetSecondaryName(LevelLayoutData.EnemyTypes target)
	{
		return Translator.GetStrafeTarg(target.ToString());
	}

	public static int GettotalShots()
	{
		return totalShots;
	}

	public static int GettotalHits()
	{
		return totalHits;
	}

	/// <summary>
	/// Won when every primary target placed was destroyed and the plane was not shot down.
	/// </summary>
	public static bool Success()
	{
		int total = GetTotalInt(PrimaryTarget);
		return total > 0 && GetHitsInt(PrimaryTarget) >= total && CurrentHealth > 0f;
	}

	/// <summary>
	/// The share (0-100) of all secondary targets placed that were destroyed; 0 with none placed.
	/// </summary>
	public static float OverallSecondryPercent()
	{
		int total = 0;
		int hits = 0;
		foreach (LevelLayoutData.EnemyTypes target in SecondryTargets)
		{
			total += GetTotalInt(target);
			hits += GetHitsInt(target);
		}
		return total > 0 ? 100f * hits / total : 0f;
	}
}
