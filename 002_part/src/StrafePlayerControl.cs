using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's plane in a strafing or bombing level: flies on at speed from the layout's
/// startPoint toward its endPoint, steered sideways and up and down by the player, and stands
/// still while the level is paused or on its intro. Held SHOOT fires a round every fireInterval
/// along the guns' aim, gunAngle below the heading; each BOMB drops one of the run's bombs, which
/// falls at bombFallSpeed and keeps the plane's speed, and destroys every target within bombRadius
/// of where it lands.
/// </summary>
[System.Serializable]
public class StrafePlayerControl : MonoBehaviour {
	
	/// <summary>
	/// The point that ground guns aim at; when unset they aim at the plane itself.
	/// </summary>
	public Transform playerTargetPos;
	
	public float speed = 20;
	public float steerSpeed = 10;
	public float fireInterval = 0.1f;
	public int roundDamage = 25;
	public float gunAngle = 20;
	public float bombFallSpeed = 10;
	public float bombRadius = 5;
	
	float fireWait;
	List<Vector3> bombs = new List<Vector3>();
	
	public virtual void Start() {
		LevelLayoutData layout = LevelBlockManager.GetInstance().levelData;
		transform.position = layout.startPoint;
		transform.rotation = Quaternion.LookRotation(layout.endPoint - layout.startPoint);
	}
	
	public virtual void Update() {
		if(GameManager.GetInstance().GetPaused())
			return;
		float dt = Time.deltaTime;
		transform.Translate(new Vector3((BindingTest.GetInput(InputRequest.RIGHT) - BindingTest.GetInput(InputRequest.LEFT)) * steerSpeed,
			(BindingTest.GetInput(InputRequest.UP) - BindingTest.GetInput(InputRequest.DOWN)) * steerSpeed, speed) * dt);
		
		fireWait -= dt;
		if(BindingTest.GetInput(InputRequest.SHOOT) > 0.1f && fireWait <= 0) {
			fireWait = fireInterval;
			Fire();
		}
		if(BindingTest.ButtonDownGet(InputRequest.BOMB) && ScoreCalcBombing.UsedBombs < ScoreCalcBombing.startingNumberOfBombs) {
			ScoreCalcBombing.UsedBombs += 1;
			bombs.Add(transform.position);
		}
		for(int i = bombs.Count - 1; i >= 0; i--) {
			bombs[i] += (transform.forward * speed - Vector3.up * bombFallSpeed) * dt;
			if(bombs[i].y <= 0) {
				BombLanded(bombs[i]);
				bombs.RemoveAt(i);
			}
		}
	}
	
	/// <summary>
	/// A round counts as fired; one that hits a ground target counts as a hit and damages it, and a
	/// hit on a Red Cross target counts as Red Cross damage.
	/// </summary>
	void Fire() {
		ScoreCalcStrafing.totalShots += 1;
		RaycastHit hit;
		if(!Physics.Raycast(transform.position, transform.rotation * Quaternion.Euler(gunAngle, 0, 0) * Vector3.forward, out hit))
			return;
		BaseEnemy enemy = (BaseEnemy)hit.collider.GetComponent(typeof(BaseEnemy));
		if(enemy == null)
			return;
		ScoreCalcStrafing.totalHits += 1;
		if(enemy.enemyType == LevelLayoutData.EnemyTypes.TRUCK_MEDIC || enemy.enemyType == LevelLayoutData.EnemyTypes.BUILDING_MEDIC)
			ScoreCalcStrafing.RedCrossDamaged += 1;
		enemy.TakeDamage(roundDamage);
	}
	
	/// <summary>
	/// Destroys the targets still standing within bombRadius (measured along the ground) and reports
	/// each: one of the level's primary targets, or one of its secondary kinds.
	/// </summary>
	void BombLanded(Vector3 point) {
		LevelBlockManager level = LevelBlockManager.GetInstance();
		foreach(BaseEnemy enemy in StrifeEnemyManager.currentEnemies.ToArray()) {
			if(enemy.IsDead() || Handyfunctions.DistanceWithoutY(enemy.transform.position, point) > bombRadius)
				continue;
			enemy.TakeDamage(enemy.health);
			string kind = enemy.enemyType.ToString();
			if(level.primeTargets.Contains(enemy))
				ScoreCalcBombing.PrimaryDestroyed(level.PrimeTargetName());
			else if(level.levelData.secondBombingTarget.Exists(t => t.ToString() == kind))
				ScoreCalcBombing.SecondaryDestroyed(ScoreCalcBombing.ConvertNameToType(kind));
		}
	}
}
