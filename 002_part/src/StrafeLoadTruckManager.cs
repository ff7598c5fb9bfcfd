/*
 * Spawns trucks from LevelBlockManager data and holds the lane positions they snap to. It keeps a
 * static list of every StrafeLoadTruck sorted by descending z. OnEnable clears the list, and
 * Update fills it once after LevelBlockEnableManager.setupCompleate. Every frame the list is
 * re-sorted if needed and each truck's heldListIndex is rewritten, which the trucks use to find
 * the one ahead. GetNearestLane maps an x value to the closest lane's x.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class StrafeLoadTruckManager : MonoBehaviour {
	
	public List<StrafeLoadTruck> currentTrucks = new List<StrafeLoadTruck>();
	
	/// <summary>
	/// Only the x of each lane is used for snapping. The first two entries also give the lane width
	/// for swerves.
	/// </summary>
	public List<Vector3> truckLanes = new List<Vector3>();
	
	public bool truckCheckDone;
	
	private bool trucksGot;
	
	/// <summary>
	/// Static, so it is shared by every manager and outlives scene objects until OnEnable clears
	/// it.
	/// </summary>
	[System.NonSerialized]public static List<StrafeLoadTruck> otherTrucks = new List<StrafeLoadTruck>();
	
	[System.NonSerialized]public static List<StrafeLoadTruck> lastOtherTrucks = new List<StrafeLoadTruck>();
	
	public virtual void  OnEnable() {
		otherTrucks.Clear();
	}
	
	public virtual void  Start() {
		this.SetUpTrucks();
	}
	
	public virtual void  Update() {
		// Filled only once per manager, after level blocks finish setting up.
		if((otherTrucks.Count == 0) && !this.truckCheckDone && LevelBlockEnableManager.setupCompleate) {
			otherTrucks = new List<StrafeLoadTruck>((StrafeLoadTruck[])GameObject.FindObjectsOfType(typeof(StrafeLoadTruck)));
			this.truckCheckDone = true;
		}
		// Checks whether the list is already in descending z. SortTrucks(next, current) returns 1
		// only when current is further ahead. For example, z values 30, 20, 10 skip the sort,
		// while 30, 10, 20 trigger it. Lists of two or fewer are always sorted.
		bool doSort = true;
		int count = otherTrucks.Count;
		if(count > 2) {
			for(int i = 0; i < count - 1; i++) {
				if(this.SortTrucks(otherTrucks[i + 1], otherTrucks[i]) < 1) {
					doSort = false;
				}
			}
		} else {
			doSort = false;
		}
		if(!doSort) {
			otherTrucks.Sort(this.SortTrucks);
		}
		// Indices are rewritten every frame so they track the new order.
		for(int i = 0; i < count; i++) {
			otherTrucks[i].heldListIndex = i;
		}
	}
	
	/// <summary>
	/// Comparing b with a gives descending z, so index 0 is the truck furthest ahead. Missing
	/// trucks or transforms compare as equal.
	/// </summary>
	private int SortTrucks(StrafeLoadTruck a, StrafeLoadTruck b) {
		if(a != null && b != null && a.thisTrans != null && b.thisTrans != null) {
			return b.thisTrans.position.z.CompareTo(a.thisTrans.position.z);
		} else {
			return 0;
		}
	}
	
	/// <summary>
	/// Runs once from Start. For each truckData entry it loads the prefab from Resources,
	/// instantiates it, applies the stored position, rotation and scale, and marks the entry
	/// created. Every spawned truck is then snapped to its nearest lane and linked to this manager.
	/// </summary>
	private void  SetUpTrucks() {
		if(!this.trucksGot) {
			LevelBlockManager lbm = LevelBlockManager.GetInstance();
			if((lbm != null) && (lbm.truckData != null)) {
				for(int i = 0; i < lbm.truckData.Count; i++) {
					GameObject truckFab = (GameObject)Resources.Load(lbm.truckData[i].itemIdentifierResouce, typeof(GameObject));
					if(truckFab != null) {
						GameObject truckObject = (GameObject)Instantiate(truckFab);
						if(truckObject != null) {
							truckObject.transform.position = lbm.truckData[i].position;
							truckObject.transform.rotation = lbm.truckData[i].rotation;
							truckObject.transform.localScale = lbm.truckData[i].scale;
							lbm.truckData[i].created = true;
							StrafeLoadTruck truck = (StrafeLoadTruck)truckObject.GetComponent(typeof(StrafeLoadTruck));
							if(truck != null) {
								this.currentTrucks.Add(truck);
							}
						} else {
							Debug.Log("Error could not Instantiate: " + lbm.truckData[i].itemIdentifierResouce + " found in Resources though");
						}
					} else {
						Debug.Log("Error could not find: " + lbm.truckData[i].itemIdentifierResouce + " in Resources");
					}
				}
				if(lbm.truckLaneData != null) {
					// Assigns the same list object, so later changes to either list are seen by
					// both.
					truckLanes = lbm.truckLaneData;
				}
				this.trucksGot = true;
			}
			for(int i = 0; i < this.currentTrucks.Count; i++) {
				float nearestLane = this.GetNearestLane(this.currentTrucks[i].transform.position.x);
				Vector3 truckPos = this.currentTrucks[i].transform.position;
				truckPos.x = nearestLane;
				this.currentTrucks[i].transform.position = truckPos;
				this.currentTrucks[i].truckManager = this;
			}
		}
	}
	
	/// <summary>
	/// Distance is just the x gap, since both points have y and z of 0. Ties keep the earlier lane
	/// because the comparison is strict. For example, with lanes at 0, 4 and 8, x 6 gives 4. With
	/// no lanes it returns 0.
	/// </summary>
	public virtual float GetNearestLane(float curX) {
		float distanceApart = 0;
		bool findStart = true;
		int nearest = 0;
		for(int i = 0; i < this.truckLanes.Count; i++) {
			if(findStart) {
				distanceApart = Vector3.Distance(new Vector2(curX, 0), new Vector2(this.truckLanes[i].x, 0));
				findStart = false;
				nearest = i;
			} else {
				float newDist = Vector3.Distance(new Vector2(curX, 0), new Vector2(this.truckLanes[i].x, 0));
				if(newDist < distanceApart) {
					distanceApart = newDist;
					nearest = i;
				}
			}
		}
		if(!findStart) {
			return this.truckLanes[nearest].x;
		} else {
			return 0;
		}
	}
}
