using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The tally of a bombing run. The briefing sets the secondary objectives; the level starts the
/// run (StartRun), places the primary targets and secondary ones (AddPrimary, AddSecondary), and the
/// plane counts the bombs dropped and reports what they destroyed. PlayerState is the pilot's state
/// as ScoreCalc's (0 ok, 1 killed, 2 ditched, 11 shot down); the run starts it at 0.
/// </summary>
public static class ScoreCalcBombing
{
	public static BombingEnemyTypes[] secondaryObjectives = new BombingEnemyTypes[0];
	public static int UsedBombs;
	public static int startingNumberOfBombs;
	public static int PlayerState;
	static List<PrimeTargets> primeTargets = new List<PrimeTargets>();
	static List<SecTargets> secTargets = new List<SecTargets>();

	public static BombingEnemyTypes ConvertNameToType(string name)
	{
		return (BombingEnemyTypes)Enum.Parse(typeof(BombingEnemyTypes), name.Trim());
	}

	public static void StartRun(int bombs)
	{
		startingNumberOfBombs = bombs;
		UsedBombs = 0;
		PlayerState = 0;
		primeTargets.Clear();
		secTargets.Clear();
	}

	public static void AddPrimary(BombingEnemyName name)
	{
		PrimeTargets target = new PrimeTargets();
		target.Name = name;
		primeTargets.Add(target);
	}

	public static void PrimaryDestroyed(BombingEnemyName name)
	{
		PrimeTargets target = primeTargets.Find(t => t.Name == name && !t.State);
		if (target != null)
			target.State = true;
	}

	public static void AddSecondary(BombingEnemyTypes type)
	{
		Secondary(type).Total += 1;
	}

	public static void SecondaryDestroyed(BombingEnemyTypes type)
	{
		Secondary(type).Killed += 1;
	}

	static SecTargets Secondary(BombingEnemyTypes type)
	{
		SecTargets target = secTargets.Find(t => t.Name == type);
		if (target == null)
		{
			target = new SecTargets();
			target.Name = type;
			secTargets.Add(target);
		}
		return target;
	}

	public static string GetPlayerState()
	{
		return Translator.PersonState(PlayerState);
	}

	public static PrimeTargets[] GetPrimeData()
	{
		return primeTargets.ToArray();
	}

	/// <summary>
	/// One entry for each of the briefing's secondary objectives (NONE left out).
	/// </summary>
	public static SecTargets[] GetSecondaryData()
	{
		List<SecTargets> data = new List<SecTargets>();
		foreach (BombingEnemyTypes type in secondaryObjectives)
			if (type != BombingEnemyTypes.NONE && !data.Exists(t => t.Name == type))
				data.Add(Secondary(type));
		return data.ToArray();
	}

	/// <summary>
	/// Won when every primary target was destroyed.
	/// </summary>
	public static bool WonOrNot()
	{
		return primeTargets.Count > 0 && primeTargets.TrueForAll(t => t.State);
	}

	public static int GetSecondryHits()
	{
		int hits = 0;
		foreach (SecTargets target in GetSecondaryData())
			hits += target.Killed;
		return hits;
	}
}
