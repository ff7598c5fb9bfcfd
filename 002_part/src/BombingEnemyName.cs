using UnityEngine;

/// <summary>
/// The primary targets of a bombing level; each name is also its "#" text key.
/// </summary>
public enum BombingEnemyName
{
	COMMAND_POST,
	AERODROME,
	TRAIN,
	BRIDGE,
	TRAIN_STATION,
	U_BOATS,
	MUNITIONS_DUMP,
	U_BOAT_FACTORY,
	ENGINE_FACTORY,
	RUBBER_FACTORY,
	MUNITIONS_FACTORY,
	TOWN_SQUARE,
	GASOLINE_FACTORY,
	ZEPPELIN_FACTORY,
	SHIPYARD
}
