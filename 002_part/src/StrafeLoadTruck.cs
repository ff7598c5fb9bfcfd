/*
 * Drives a truck forward along +z in a lane with a small sideways bob. When the truck ahead has
 * stopped or died, it swerves into a neighbouring lane along a four-point Bézier curve. Start
 * snaps the truck to the nearest lane of a StrafeLoadTruckManager. Update moves straight until
 * startLaneChange is set, either by CheckChangeLane or from outside. It then stops for good if
 * there is one lane or overtaking is off; otherwise it builds the curve and follows it at about
 * movementSpeed. The manager writes heldListIndex each frame from its z-sorted static list, and
 * index minus one gives the truck ahead.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class StrafeLoadTruck : MonoBehaviour {
	
	public StrafeLoadTruckManager truckManager;
	
	public BaseEnemy truckEnemy;
	
	public Transform forwardPoint;
	
	public Transform forwardRight;
	
	public Transform rearLeft;
	
	public Transform vehical;
	
	public float movementSpeed = 5;
	
	public bool allowOverTaking;
	
	public bool startLaneChange;
	
	public bool stopMovement;
	
	/// <summary>
	/// Set when a curve starts and not cleared here. After the curve ends, the truck keeps moving
	/// straight through the curve branch's fallback.
	/// </summary>
	private bool changingLane;
	
	/// <summary>
	/// The four Bézier control points of the current swerve.
	/// </summary>
	private List<Vector3> upComingPoints = new List<Vector3>();
	
	/// <summary>
	/// Curve parameter from 0 to 1. The curve is followed only while it is below 1.
	/// </summary>
	private float currPos;
	
	private CasteljauPoint pointData = new CasteljauPoint();
	
	/// <summary>
	/// Set to 1 / curveLength so currPos gains movementSpeed * deltaTime / curveLength per frame.
	/// For example, a 20-unit curve at speed 5 takes 4 seconds.
	/// </summary>
	private float step;
	
	private float curveLength = 1;
	
	public string[] drivingSounds = {"CechPass"};
	
	private GameObject soundObject;
	
	public float maxSideBob = 0.1f;
	
	public AnimationCurve sideBobGraph = new AnimationCurve();
	
	/// <summary>
	/// Bob phase in [0,1). It advances 0.5 per second, so one full cycle takes 2 seconds.
	/// </summary>
	public float currBobPos;
	
	/// <summary>
	/// Lane x without the bob. The bob is added on top each frame, so it never drifts the truck off
	/// its lane.
	/// </summary>
	private float currentXPos;
	
	public Transform thisTrans;
	
	private Transform playerPos;
	
	private float activeDistance = 40;
	
	private GameManager gameManager;
	
	public GameObject truckModelRoot;
	
	private bool lastShouldRun;
	
	/// <summary>
	/// Index in StrafeLoadTruckManager.otherTrucks, written by the manager. -1 means not listed
	/// yet, and CheckChangeLane does nothing then.
	/// </summary>
	public int heldListIndex = -1;
	
	public StrafeLoadTruck nextTruck;
	
	/// <summary>
	/// Twenty samples of the curve, used for gizmos and for measuring curve length.
	/// </summary>
	private List<Vector3> showPoints = new List<Vector3>();
	
	public virtual void  Start() {
		this.thisTrans = this.transform;
		StrafeSoundManager soundManager = StrafeSoundManager.GetInstance();
		if(soundManager != null) {
			soundManager.RegisterNewSoundObject(SoundObject.TRUCK, this.transform);
		}
		if(this.truckManager == null) {
			this.truckManager = (StrafeLoadTruckManager)GameObject.FindObjectOfType(typeof(StrafeLoadTruckManager));
		}
		if(this.truckManager != null) {
			// GetNearestLane returns 0 when the manager has no lanes, so the truck would be moved
			// to x 0.
			this.currentXPos = this.truckManager.GetNearestLane(this.thisTrans.position.x);
			Vector3 startPos = this.thisTrans.position;
			startPos.x = this.currentXPos;
			this.thisTrans.position = startPos;
		}
		// A random start phase keeps neighbouring trucks from bobbing in step.
		this.currBobPos = Random.Range(0f, 1f);
		this.gameManager = GameManager.GetInstance();
	}
	
	public virtual void  Update() {
		if(this.thisTrans == null) {
			this.thisTrans = this.transform;
		}
		// A dead truck freezes where it is.
		if((this.truckEnemy != null) && this.truckEnemy.IsDead()) {
			return;
		}
		if(this.gameManager != null) {
			if(this.gameManager.GetIntroExcludedsPaused()) {
				return;
			}
		} else {
			// On the first frame without a game manager, the truck only fetches it and moves on
			// the next frame.
			this.gameManager = GameManager.GetInstance();
			return;
		}
		if(this.truckManager == null) {
			this.truckManager = (StrafeLoadTruckManager)GameObject.FindObjectOfType(typeof(StrafeLoadTruckManager));
		}
		if(this.stopMovement || (this.truckManager == null)) {
			return;
		}
		Vector3 position = this.transform.position;
		if(!this.changingLane) {
			position.z += this.movementSpeed * Time.deltaTime;
			if(this.startLaneChange) {
				// stopMovement is not cleared in this class, so a truck that cannot overtake stays
				// stopped.
				if((this.truckManager.truckLanes.Count <= 1) || !this.allowOverTaking) {
					this.stopMovement = true;
				} else {
					// Order matters: GenerateChangeLanePoints fills showPoints, and GetCurveLength
					// measures them to set step.
					this.GenerateChangeLanePoints();
					this.currPos = 0;
					this.GetCurveLength();
					this.step = 1.0f / this.curveLength;
					this.changingLane = true;
				}
			}
			// Runs after the startLaneChange check, so a change it requests begins on the next
			// frame.
			this.CheckChangeLane();
		} else {
			// If the truck ahead is also mid-swerve and has stopped or died, this truck stops
			// rather than follow it.
			if(this.nextTruck != null) {
				if(this.nextTruck.changingLane) {
					if(this.nextTruck.stopMovement || (this.nextTruck.truckEnemy != null && this.nextTruck.truckEnemy.IsDead())) {
						this.stopMovement = true;
						return;
					}
				}
			}
			if(this.currPos < 1) {
				// Resampled every frame for the gizmos. The control points do not change during a
				// swerve.
				this.showPoints.Clear();
				for(float lineStep = 0; lineStep < 1; lineStep += 0.05f) {
					this.showPoints.Add(BezierCurve.CasteljauBezier(this.upComingPoints, lineStep).point);
				}
				this.pointData = BezierCurve.CasteljauBezier(this.upComingPoints, this.currPos);
				position = this.pointData.point;
				this.currPos += this.step * Time.deltaTime * this.movementSpeed;
				// Yaw is taken from the angle at the current point between forwardPoint and the
				// curve's lineP2.
				float angle = CalculateAngle.CalclulateAngleDeg(position, this.forwardPoint.position, this.pointData.lineP2);
				// Negated for a swerve to negative x, to turn the body toward the curve's direction
				// of travel.
				float lineAngle = (this.upComingPoints[3].x < this.upComingPoints[0].x) ? -angle : angle;
				this.vehical.localEulerAngles = new Vector3(this.vehical.localEulerAngles.x, lineAngle, this.vehical.localEulerAngles.z);
				// The truck's lane x follows the curve, so the bob stays centred on the swerve
				// path.
				this.currentXPos = position.x;
			} else {
				position.z += this.movementSpeed * Time.deltaTime;
			}
		}
		this.currBobPos += Time.deltaTime * 0.5f;
		if(this.currBobPos > 1) {
			this.currBobPos -= 1;
		}
		// For example, with maxSideBob 0.1 and a curve value of 1, the truck sits 0.1 to the right
		// of currentXPos.
		position.x = this.currentXPos + (this.maxSideBob * this.sideBobGraph.Evaluate(this.currBobPos));
		this.transform.position = position;
	}
	
	/// <summary>
	/// The manager's list is sorted by descending z, so the entry one index lower is the truck
	/// further ahead. Index 0 has no truck ahead. If the index is out of range, nextTruck keeps its
	/// old value.
	/// </summary>
	private void  CheckChangeLane() {
		if(this.heldListIndex == -1) {
			return;
		}
		int aheadIndex = this.heldListIndex - 1;
		if(aheadIndex > -1 && aheadIndex < StrafeLoadTruckManager.otherTrucks.Count) {
			this.nextTruck = StrafeLoadTruckManager.otherTrucks[aheadIndex];
		}
		if(this.nextTruck != null) {
			if(this.nextTruck.stopMovement) {
				this.startLaneChange = true;
			} else if(this.nextTruck.truckEnemy != null) {
				if(this.nextTruck.truckEnemy.IsDead()) {
					this.startLaneChange = true;
				}
			}
		}
	}
	
	private void  GenerateChangeLanePoints() {
		float xWidth = 0;
		// Lane width is the distance between the first two lanes. With fewer than two lanes it
		// stays 0, though Update only swerves with two or more.
		if(this.truckManager.truckLanes.Count >= 2 && this.truckManager.truckLanes[0] != null && this.truckManager.truckLanes[1] != null) {
			xWidth = Vector3.Distance(this.truckManager.truckLanes[0], this.truckManager.truckLanes[1]);
		}
		this.upComingPoints.Clear();
		this.upComingPoints.Add(this.transform.position);
		// Four control points: forward one lane width, sideways to negative x (to positive x from
		// the lowest-x lane), then forward again, giving an S-curve two lane widths long.
		float side = (this.truckManager.GetNearestLane(this.currentXPos - xWidth) < this.currentXPos) ? -xWidth : xWidth;
		this.upComingPoints.Add(this.transform.position + new Vector3(0, 0, xWidth));
		this.upComingPoints.Add(this.transform.position + new Vector3(side, 0, xWidth));
		this.upComingPoints.Add(this.transform.position + new Vector3(side, 0, xWidth * 2));
		this.showPoints.Clear();
		for(float lineStep = 0; lineStep < 1; lineStep += 0.05f) {
			this.showPoints.Add(BezierCurve.CasteljauBezier(this.upComingPoints, lineStep).point);
		}
	}
	
	/// <summary>
	/// Sums the 19 segment lengths between the 20 samples. A result of 0 becomes 1, so the division
	/// that sets step never divides by zero.
	/// </summary>
	private void  GetCurveLength() {
		this.curveLength = 0;
		if(this.showPoints.Count >= 2) {
			for(int i = 1; i < this.showPoints.Count; i++) {
				this.curveLength += Vector3.Distance(this.showPoints[i - 1], this.showPoints[i]);
			}
		}
		if(this.curveLength == 0) {
			this.curveLength = 1;
		}
	}
	
	/// <summary>
	/// Draws the current pointData line, the sampled curve in blue, and the control points in red.
	/// </summary>
	public virtual void  OnDrawGizmos() {
		if((object)this.pointData != null) {
			Gizmos.DrawLine(this.pointData.lineP1, this.pointData.lineP2);
		}
		Gizmos.color = Color.blue;
		for(float i = 0; i < this.showPoints.Count; i += 1) {
			Gizmos.DrawSphere(this.showPoints[(int)(i)], 0.5f);
		}
		Gizmos.color = Color.red;
		for(float i = 0; i < this.upComingPoints.Count; i += 1) {
			Gizmos.DrawSphere(this.upComingPoints[(int)(i)], 0.5f);
		}
	}
	
	/// <summary>
	/// While the player transform is unknown, it caches gameManager.playerTrans and returns false
	/// for that call. After that it returns true only within activeDistance along z.
	/// </summary>
	private bool ShouldRun() {
		if(this.playerPos == null) {
			if(this.gameManager == null) {
				return false;
			} else {
				this.playerPos = this.gameManager.playerTrans;
				return false;
			}
		} else {
			return Mathf.Abs(this.thisTrans.position.z - this.playerPos.position.z) < this.activeDistance;
		}
	}
}
