/*
 * Aims a turret at the player. Each frame it turns turretRoot toward the target about the y axis
 * only, easing the turn by a per-instance speed. It pitches gunRoot by the target's elevation,
 * clamped between minGunAngle and maxGunAngle. Start chooses the speed range by difficulty, with
 * optional overrides from GameSettings, and picks a random speed in that range. When all three
 * limit transforms are set, Start also measures the allowed yaw arc. Update keeps calling
 * GetPlayer and returns early while there is no target or the game is paused. Yaw stops once
 * turretManager reports dead, but gun pitch keeps updating.
 */
using UnityEngine;

[System.Serializable]
public class FlatbedTurretAngleController : MonoBehaviour {
	
	public BaseEnemy turretManager;
	
	public Transform planePos;
	
	public Transform turretRoot;
	
	public Transform gunRoot;
	
	public float minGunSpeed = 0.5f;
	
	public float maxGunSpeed = 1;
	
	public float easyMinGunSpeed;
	
	public float easyMaxGunSpeed;
	
	public float hardMinGunSpeed;
	
	public float hardMaxGunSpeed;
	
	/// <summary>
	/// Used as a Lerp factor once multiplied by deltaTime. For example, 2 at 60 fps moves about 3%
	/// of the remaining rotation each frame.
	/// </summary>
	private float gunSpeed = 2;
	
	public float minGunAngle;
	
	public float maxGunAngle = 90;
	
	public bool limitTurretAngle;
	
	public Transform minTurretAngle;
	
	public Transform maxTurretAngle;
	
	/// <summary>
	/// Angle at turretRoot between minTurretAngle and maxTurretAngle, measured once in Start and
	/// used as the upper yaw limit. It stays 0 if any of those transforms is null.
	/// </summary>
	private float maxTurretAngleDeg;
	
	private float lastUpdateGunAngle;
	
	/// <summary>
	/// Gizmo points written by Update: A is the gun, B is the target, and C is the target moved to
	/// the gun's height.
	/// </summary>
	private Vector3 displayPointA = new Vector3();
	
	private Vector3 displayPointB = new Vector3();
	
	private Vector3 displayPointC = new Vector3();
	
	public bool showPoints;
	
	public FlatbedTurretAngleController() {
	}
	
	/// <summary>
	/// Draws the points from the last Update, only when showPoints is on.
	/// </summary>
	public virtual void  OnDrawGizmos() {
		if(!this.showPoints) {
			return;
		}
		Gizmos.color = Color.blue;
		Gizmos.DrawSphere(this.displayPointA, 0.5f);
		Gizmos.color = Color.green;
		Gizmos.DrawSphere(this.displayPointB, 0.5f);
		Gizmos.color = Color.white;
		Gizmos.DrawSphere(this.displayPointC, 0.5f);
	}
	public virtual void Start() {
		// Settings override the inspector values only once loaded. The medium pair goes straight
		// into minGunSpeed and maxGunSpeed, which stay in use for any difficulty other than 0 or
		// 2.
		if(GameSettings.settingsLoaded) {
			this.easyMinGunSpeed = GameSettings.strafeSmallTurretEasyMinGunSpeedFloat;
			this.easyMaxGunSpeed = GameSettings.strafeSmallTurretEasyMaxGunSpeedFloat;
			this.minGunSpeed = GameSettings.strafeSmallTurretMedMinGunSpeedFloat;
			this.maxGunSpeed = GameSettings.strafeSmallTurretMedMaxGunSpeedFloat;
			this.hardMinGunSpeed = GameSettings.strafeSmallTurretHadMinGunSpeedFloat;
			this.hardMaxGunSpeed = GameSettings.strafeSmallTurretHardMaxGunSpeedFloat;
		}
		this.GetPlayer();
		if(SaveLoadData.currentSaveData.Difficulty == 0) {
			this.minGunSpeed = this.easyMinGunSpeed;
			this.maxGunSpeed = this.easyMaxGunSpeed;
		} else if(SaveLoadData.currentSaveData.Difficulty == 2) {
			this.minGunSpeed = this.hardMinGunSpeed;
			this.maxGunSpeed = this.hardMaxGunSpeed;
		}
		// Chosen once per turret, so turrets in the same scene track at different rates.
		this.gunSpeed = Random.Range(this.minGunSpeed, this.maxGunSpeed);
		if(this.minTurretAngle != null && this.turretRoot != null && this.maxTurretAngle != null) {
			this.maxTurretAngleDeg = CalculateAngle.CalclulateAngleDeg(this.turretRoot.position, this.minTurretAngle.position, this.maxTurretAngle.position);
		}
	}
	
	public virtual void  Update() {
		if((this.planePos == null) || GameManager.GetInstance().GetPaused()) {
			this.GetPlayer();
			return;
		}
		Quaternion rot;
		float hAngle;
		Quaternion turretYaw;
		float gunAngle;
		Vector3 oldVal;
		if(!this.turretManager.IsDead()) {
			// The current rotation is saved both as the start of the easing and as the value to
			// restore when the limit check fails.
			rot = this.turretRoot.rotation;
			// LookAt gives the full aim. Clearing the x and z quaternion components keeps only the
			// yaw part, so the turret never tilts.
			this.turretRoot.LookAt(this.planePos);
			turretYaw = this.turretRoot.rotation;
			turretYaw.x = 0;
			this.turretRoot.rotation = turretYaw;
			turretYaw = this.turretRoot.rotation;
			turretYaw.z = 0;
			this.turretRoot.rotation = turretYaw;
			turretYaw = this.turretRoot.rotation;
			// Eases from the saved rotation toward the pure yaw by deltaTime * gunSpeed instead of
			// snapping.
			this.turretRoot.rotation = Quaternion.Lerp(rot, turretYaw, Time.deltaTime * this.gunSpeed);
			if(this.limitTurretAngle) {
				// Angle between minTurretAngle and a point one unit ahead of the turret. Outside
				// the range from 5 to maxTurretAngleDeg, this frame's turn is undone, so the
				// turret halts at the edge of its arc. For example, with a limit of 120, a heading
				// of 130 is reverted.
				hAngle = CalculateAngle.CalclulateAngleDeg(this.turretRoot.position, this.minTurretAngle.position, this.turretRoot.position + this.turretRoot.forward);
				if(hAngle > this.maxTurretAngleDeg || hAngle < 5) {
					this.turretRoot.rotation = rot;
				}
			}
		}
		this.displayPointA = this.gunRoot.position;
		this.displayPointB = this.planePos.position;
		// C shares the target's x and z but the gun's y, so the angle between the lines to B and
		// to C is the target's elevation seen from the gun.
		this.displayPointC = new Vector3(this.displayPointB.x, this.displayPointA.y, this.displayPointB.z);
		gunAngle = CalculateAngle.CalclulateAngleDeg(this.displayPointA, this.displayPointB, this.displayPointC);
		// For example, with limits 0 and 90 a raw angle of 100 becomes 90.
		if(this.minGunAngle > gunAngle) {
			gunAngle = this.minGunAngle;
		} else if(this.maxGunAngle < gunAngle) {
			gunAngle = this.maxGunAngle;
		}
		// The old angles are kept so the new pitch can be blended in by gunSpeed * deltaTime, like
		// the yaw.
		oldVal = this.gunRoot.localEulerAngles;
		Vector3 newAngles = this.gunRoot.localEulerAngles;
		newAngles.x = gunAngle;
		this.gunRoot.localEulerAngles = newAngles;
		this.gunRoot.localEulerAngles = Vector3.Lerp(oldVal, this.gunRoot.localEulerAngles, this.gunSpeed * Time.deltaTime);
	}
	
	/// <summary>
	/// Runs only while planePos is null. It takes the first StrafePlayerControl in the scene and
	/// prefers its playerTargetPos over its own transform. If none is found, planePos stays null
	/// and Update retries every frame.
	/// </summary>
	public virtual void  GetPlayer() {
		if(this.planePos == null) {
			StrafePlayerControl pc = (StrafePlayerControl)GameObject.FindObjectOfType(typeof(StrafePlayerControl));
			if(pc != null) {
				if(pc.playerTargetPos != null) {
					this.planePos = pc.playerTargetPos;
				} else {
					this.planePos = pc.transform;
				}
			}
		}
	}
}
