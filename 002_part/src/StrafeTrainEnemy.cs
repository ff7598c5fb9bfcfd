/*
 * An enemy train part that runs death effects when its health reaches zero. TakeDamage applies the
 * base damage, then calls DeathActions at zero or below. DeathActions is skipped once
 * deadActionsDone is true. Otherwise it spawns each named particle at each attachment point, marks
 * the live/dead switch as dead, tells the train mover it was destroyed, and turns off the smoke.
 */
using UnityEngine;

[System.Serializable]
public class StrafeTrainEnemy : BaseEnemy {
	
	public string[] deathParticleNames;
	
	public GameObject[] deathPrefabs;
	
	public Transform deathAttachmentPointA;
	
	public Transform deathAttachmentPointB;
	
	public BaseStrafeTrainMovement trainMover;
	
	public EnemyLiveDeadSwitch liveDeathSwitch;
	
	public StrafeStopSmoke smokeController;
	
	public StrafeTrainEnemy() {
		// Default particle names requested on death.
		this.deathParticleNames = new string[]{"Truck Fire", "Truck Exploasion"};
	}
	
	public override void  Start() {
		base.Start();
	}
	
	public override void  Update() {
		base.Update();
	}
	
	public override void  TakeDamage(int damage) {
		base.TakeDamage(damage);
		if(this.health <= 0) {
			this.DeathActions();
		}
	}
	
	public override void  DeathActions() {
		if(this.deadActionsDone) {
			return;
		}
		base.DeathActions();
		// Each name is spawned once per attachment point that is set. For example, two names and
		// both points give four effects.
		for(int i = 0; i < this.deathParticleNames.Length; i++) {
			GameObject particalGO;
			if(this.deathAttachmentPointA != null) {
				particalGO = ParticleManager.RequestPartical(this.deathParticleNames[i], this.deathAttachmentPointA.position, this.deathAttachmentPointA.rotation);
				if(particalGO != null) {
					// Parented to the attachment point so the effect moves with the wreck.
					particalGO.transform.parent = this.deathAttachmentPointA;
				}
			}
			if(this.deathAttachmentPointB != null) {
				particalGO = ParticleManager.RequestPartical(this.deathParticleNames[i], this.deathAttachmentPointB.position, this.deathAttachmentPointB.rotation);
				if(particalGO != null) {
					particalGO.transform.parent = this.deathAttachmentPointB;
				}
			}
		}
		if(this.liveDeathSwitch != null) {
			this.liveDeathSwitch.alive = false;
		}
		if(this.trainMover != null) {
			this.trainMover.OnDestroyedAction();
		}
		if(this.smokeController != null) {
			this.smokeController.smokeEnabled = false;
		}
	}
}
