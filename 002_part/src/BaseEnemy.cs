using UnityEngine;

/// <summary>
/// A ground target: it takes damage, dies at zero health, and drives the ground reticules below it.
/// It counts in the strafing tally as its enemyType.
/// </summary>
[System.Serializable]
public class BaseEnemy : MonoBehaviour {
	
	public int health = 100;
	
	public LevelLayoutData.EnemyTypes enemyType = LevelLayoutData.EnemyTypes.NA;
	
	public bool deadActionsDone;
	
	private GroundTargetReticle[] reticules = new GroundTargetReticle[0];
	
	public virtual void Start() {
		StrifeEnemyManager.currentEnemies.Add(this);
		ScoreCalcStrafing.AddTarget(this.enemyType);
		// Found once here, because SetUp takes the reticules out from under the enemy.
		this.reticules = this.GetComponentsInChildren<GroundTargetReticle>(true);
		this.SetUpReticules();
	}
	
	/// <summary>
	/// An enemy whose health has run out carries out its death on the next frame.
	/// </summary>
	public virtual void Update() {
		if(this.IsDead() && !this.deadActionsDone) {
			this.DeathActions();
		}
	}
	
	public virtual void OnDestroy() {
		StrifeEnemyManager.currentEnemies.Remove(this);
	}
	
	public virtual void TakeDamage(int damage) {
		this.health -= damage;
	}
	
	public virtual void DeathActions() {
		this.deadActionsDone = true;
		ScoreCalcStrafing.TargetDestroyed(this.enemyType);
		foreach(GroundTargetReticle reticule in this.reticules) {
			if(reticule != null) {
				reticule.StartDead();
			}
		}
	}
	
	public bool IsDead() {
		return this.health <= 0;
	}
	
	public void SetUpReticules() {
		foreach(GroundTargetReticle reticule in this.reticules) {
			if(reticule != null) {
				reticule.SetUp();
			}
		}
	}
}
