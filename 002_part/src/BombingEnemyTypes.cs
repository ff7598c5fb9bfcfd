using UnityEngine;

/// <summary>
/// The secondary targets of a bombing level, as named in its "Level Files/BombingInfo" file and in
/// its layout's secondBombingTarget (LevelLayoutData.SecondaryBombingDescriptions); each name is also
/// its "#" text key. NONE marks a level with no secondary targets; AIR_ATTACKERS shows as "#PLANES".
/// </summary>
public enum BombingEnemyTypes
{
	NONE,
	PLANES,
	TRUCKS,
	TRAIN,
	BATTLESHIP,
	AIR_ATTACKERS
}
