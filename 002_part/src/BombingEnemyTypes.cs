using UnityEngine;

/// <summary>
/// The secondary targets of a bombing level, as named in its "Level Files/BombingInfo" file; each
/// name is also its "#" text key. NONE marks a level with no secondary targets.
/// </summary>
public enum BombingEnemyTypes
{
	NONE,
	TRUCK,
	MEDIC_TRUCK,
	TRAIN,
	BUILDING,
	MEDIC_BUILDING,
	BATTLE_SHIP,
	SUBMARINE,
	AA_TURRET,
	STATIC_PLANE,
	DYNAMIC_PLANE,
	AIR_ATTACKERS
}
