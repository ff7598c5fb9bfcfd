using UnityEngine;

/// <summary>
/// An AI plane: it picks the nearest live target of the other side, turns towards it and flies
/// on; a bomber keeps its course. Shot down, it dives and is gone when it reaches the ground or
/// its crash time runs out. Its side, skill, model and health are those of the DestructableObject
/// beside it, which the DogfightController sets at spawn and the guns hit.
/// An enemy that gets behind the allies' lines (z below EscapeZ) has got past them.
/// </summary>
[System.Serializable]
public class PlaneScript : MonoBehaviour {

	public const float EscapeZ = -1500;

	// One collider child per model: ally, enemy 1 to 3, enemy bomber, ally bomber.
	public Transform[] Colliders;
	public Transform ColliderObject;
	public float sinceLastHit;
	// 999 while it is not running.
	public float DestroyedTimer = 999;
	public float CrashTime = 5;

	DestructableObject dest;
	Transform target;
	Vector3 targetLoc;

	public int SkillIfAny { get { return dest.SkillIfAny; } }
	public bool AlliesTrueEnemiesFalse { get { return dest.AlliesTrueEnemiesFalse; } }
	public int PlaneTypeIfRelivent { get { return dest.PlaneTypeIfRelivent; } }
	public float Health { get { return dest.Health; } set { dest.Health = value; } }

	public virtual void Awake() {
		dest = GetComponent(typeof(DestructableObject)) as DestructableObject;
	}

	public virtual void Start() {
	}

	public virtual void Update() {
	}

	public virtual void CheckCollisions() {
	}

	public virtual void SetSkills() {
	}

	/// <summary>
	/// Its guns fire at the other side and stamp their hits with its pilot.
	/// </summary>
	public void AllignGuns() {
		foreach(DogfightStandardGuns gun in GetComponentsInChildren<DogfightStandardGuns>(true)) {
			gun.EnemyFalseAllyTrue = AlliesTrueEnemiesFalse;
			gun.IDStamp = dest.PlaneID;
			gun.planeHelper = this;
		}
	}

	public void SetCollisionObject(int model) {
		ColliderObject = Colliders[model];
	}

	public void HitTheGround() {
		if(Health > 0)
			dest.GotHit((int)Health + 1, "999");
		Destroy(gameObject);
	}

	public void UpdateTargets() {
		if(Health <= 0) {
			target = null;
			if(DestroyedTimer == 999)
				DestroyedTimer = CrashTime;
			else if(DestroyedTimer <= 0)
				HitTheGround();
			return;
		}
		if(!AlliesTrueEnemiesFalse && transform.position.z < EscapeZ) {
			if(SkillIfAny == 11)
				DogfightController.FailledObjective();
			else
				DogfightController.PlaneEsscaped = true;
		}
		target = null;
		if(SkillIfAny == 11)
			return;
		float nearest = 0;
		foreach(CurrentTarget t in DogfightController.getTargets(!AlliesTrueEnemiesFalse)) {
			if(t.locationTransform == null || t.locationTransform.name == "DeadDestructable"
				|| t.locationTransform.name == "Big Gun Dog Fight(Clone)")
				continue;
			float dist = Vector3.Distance(t.locationTransform.position, transform.position);
			if(target == null || dist < nearest) {
				target = t.locationTransform;
				nearest = dist;
			}
		}
	}

	public void UpdateTargetLoc() {
		if(Health <= 0)
			targetLoc = transform.position + transform.forward * 10 - Vector3.up * 10;
		else if(target != null)
			targetLoc = target.position;
		else
			targetLoc = transform.position + transform.forward * 10;
	}

	/// <summary>
	/// Turns towards the target: each 60th of a second it makes the share RotationRange[0] of the
	/// turn, and at most RotationRange[1] degrees. Its flaps show the climb.
	/// </summary>
	public void MoveTowardsTarget(float[] RotationRange) {
		float step = Time.deltaTime * DogfightController.GlobalSpeed;
		Vector3 toTarget = targetLoc - transform.position;
		if(step == 0 || toTarget == Vector3.zero)
			return;
		Quaternion look = Quaternion.LookRotation(toTarget);
		float angle = Vector3.Angle(transform.forward, toTarget);
		float turn = Mathf.Min(angle * RotationRange[0], RotationRange[1]) * step * 60;
		if(angle > 0)
			transform.rotation = Quaternion.Lerp(transform.rotation, look, Mathf.Clamp01(turn / angle));
		float climb = transform.InverseTransformDirection(toTarget.normalized).y;
		foreach(FlapStatus flap in GetComponentsInChildren<FlapStatus>())
			flap.NotorUporDown = climb > 0.1f ? 1 : (climb < -0.1f ? 2 : 0);
	}

	public void ForwardMomentum(float speed) {
		transform.Translate(Vector3.forward * speed * DogfightController.LevelSize * Time.deltaTime * DogfightController.GlobalSpeed);
	}
}
