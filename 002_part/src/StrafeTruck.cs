/*
 * Moves a truck along +z at a random speed between minSpeed and maxSpeed and keeps it in one of
 * truckManager.lanes. Each frame it gathers trucks within 6 units and checks whether a stopped or
 * dead truck ahead blocks its lane. If so, it switches to the first clear other lane, or stops if
 * none is clear. While moving, it eases its x toward the new lane and yaws using turnCurve. Paused
 * games and a dead enemyManager freeze it.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class StrafeTruck : MonoBehaviour {
	
	public StrafeTruckManager truckManager;
	
	public BaseEnemy enemyManager;
	
	public float minSpeed = 1.1f;
	
	public float maxSpeed = 1.4f;
	
	public Transform forwardRightTrans;
	
	public Transform rearLeftTrans;
	
	public float maxSideMovement = 5;
	
	public bool hasStopped;
	
	/// <summary>
	/// -1 means no lane, and MoveToNewLane then does nothing.
	/// </summary>
	public int laneNumber = -1;
	
	/// <summary>
	/// While a move is in progress this holds the lane being left, and laneNumber holds the new
	/// one. They become equal again after one second.
	/// </summary>
	private int targetLane;
	
	private float currentLaneTime;
	
	public AnimationCurve turnCurve;
	
	public float turnAngle = 20;
	
	private Vector3 forwardRight;
	
	private Vector3 rearLeft;
	
	private float speed = 1.4f;
	
	/// <summary>
	/// Rebuilt every frame by FindNextTruck. It includes trucks behind, which LaneClear ignores.
	/// </summary>
	private List<StrafeTruck> nextTrucks = new List<StrafeTruck>();
	
	public StrafeTruck() {
		this.targetLane = -1;
	}
	
	public virtual void  Start() {
		this.speed = Random.Range(this.minSpeed, this.maxSpeed);
		if(this.forwardRightTrans != null) {
			this.forwardRight = this.forwardRightTrans.localPosition;
		}
		if(this.rearLeftTrans != null) {
			this.rearLeft = this.rearLeftTrans.localPosition;
		}
		this.targetLane = this.laneNumber;
	}
	
	public virtual void  Update() {
		if(GameManager.GetInstance() != null) {
			if(GameManager.GetInstance().GetPaused()) {
				return;
			}
		} else {
			return;
		}
		if((this.enemyManager != null) && this.enemyManager.IsDead()) {
			return;
		}
		this.FindNextTruck();
		this.UpdateLaneLogic();
		// A stopped truck returns before moving, so any lane move in progress also pauses.
		if(this.hasStopped) {
			return;
		}
		float newZ = this.transform.position.z + (this.speed * Time.deltaTime);
		Vector3 position = this.transform.position;
		position.z = newZ;
		this.transform.position = position;
		this.MoveToNewLane();
	}
	
	public virtual void  UpdateLaneLogic() {
		if(this.LaneClear(this.laneNumber)) {
			return;
		} else {
			// Only the current lane being blocked leads here. For example, in lane 1 of three with
			// lane 0 clear, the truck moves to 0.
			int newLane = this.BestNextLane();
			if(newLane != -1) {
				this.laneNumber = newLane;
				this.hasStopped = false;
			} else {
				this.hasStopped = true;
			}
		}
	}
	
	public virtual void  MoveToNewLane() {
		if(this.laneNumber == -1 || this.truckManager == null) {
			return;
		}
		if(this.laneNumber != this.targetLane) {
			this.currentLaneTime += Time.deltaTime;
			if(this.currentLaneTime > 1) {
				this.currentLaneTime = 0;
				this.targetLane = this.laneNumber;
			}
			// x is interpolated between the old and new lanes' x using turnCurve sampled at half
			// the elapsed time.
			float newX = Mathf.Lerp(this.truckManager.lanes[this.targetLane].position.x, this.truckManager.lanes[this.laneNumber].position.x, this.turnCurve.Evaluate(this.currentLaneTime / 2));
			Vector3 position = this.transform.position;
			position.x = newX;
			this.transform.position = position;
			// Yaw uses the curve at the full elapsed time.
			float lineAngle = this.turnCurve.Evaluate(this.currentLaneTime);
			Quaternion rotation = this.transform.localRotation;
			if(this.truckManager.lanes[this.targetLane].position.x < this.truckManager.lanes[this.laneNumber].position.x) {
				// Writes turnAngle in radians, scaled by the curve value, into the quaternion's y
				// component. It is positive when heading toward larger x and negative otherwise.
				rotation.y = this.turnAngle * Mathf.Deg2Rad * lineAngle;
			} else {
				rotation.y = -this.turnAngle * Mathf.Deg2Rad * lineAngle;
			}
			this.transform.localRotation = rotation;
		}
	}
	
	/// <summary>
	/// Returns the lowest-index clear lane other than the current one, so lower lanes win ties. It
	/// also sets hasStopped to match the result.
	/// </summary>
	public virtual int BestNextLane() {
		if((this.truckManager != null) && (this.truckManager.lanes.Length > 0)) {
			for(int i = 0; i < this.truckManager.lanes.Length; i++) {
				if(i != this.laneNumber && this.LaneClear(i)) {
					this.hasStopped = false;
					return i;
				}
			}
		}
		this.hasStopped = true;
		return -1;
	}
	
	/// <summary>
	/// Only trucks ahead in z count. A truck in the given lane blocks it only if it has an
	/// enemyManager and is dead or stopped. A stopped truck ahead with no lane blocks every lane.
	/// With no nearby trucks, every lane is clear.
	/// </summary>
	public virtual bool LaneClear(int lane) {
		if(this.nextTrucks.Count == 0) {
			return true;
		} else {
			for(int i = 0; i < this.nextTrucks.Count; i++) {
				if(this.nextTrucks[i].gameObject.transform.position.z > this.transform.position.z) {
					if((this.nextTrucks[i].GetCurrentLane() == lane)) {
						if(this.nextTrucks[i].enemyManager != null) {
							if(this.nextTrucks[i].enemyManager.IsDead()) {
								return false;
							} else if(this.nextTrucks[i].GetHasStopped()) {
								return false;
							}
						}
					} else if(this.nextTrucks[i].GetCurrentLane() == -1 && this.nextTrucks[i].GetHasStopped()) {
						return false;
					}
				}
			}
		}
		return true;
	}
	
	public virtual int GetCurrentLane() {
		return this.laneNumber;
	}
	
	public virtual bool GetHasStopped() {
		return this.hasStopped;
	}
	
	public virtual void  FindNextTruck() {
		this.nextTrucks.Clear();
		if(this.truckManager == null) {
			return;
		}
		if(this.truckManager.currentTrucks.Count == 0) {
			return;
		}
		for(int i = 0; i < this.truckManager.currentTrucks.Count; i++) {
			// Entries of currentTrucks are compared with this GameObject to skip the truck itself.
			if(this.truckManager.currentTrucks[i] != this.gameObject) {
				StrafeTruck other = this.GetTruckFromGameObject(this.truckManager.currentTrucks[i]);
				if(other != null) {
					// Full 3D distance, so nearby trucks in other lanes and trucks behind are also
					// gathered.
					if(Vector3.Distance(this.transform.position, this.truckManager.currentTrucks[i].transform.position) < 6) {
						this.nextTrucks.Add(other);
					}
				}
			}
		}
	}
	
	public virtual StrafeTruck GetTruckFromGameObject(GameObject truckGO) {
		return (StrafeTruck)truckGO.GetComponent(typeof(StrafeTruck));
	}
}
