using System.Collections.Generic;

/// <summary>
/// The enemies of the running strafing level, added and removed by BaseEnemy.
/// </summary>
public static class StrifeEnemyManager {
	
	public static List<BaseEnemy> currentEnemies = new List<BaseEnemy>();
}
