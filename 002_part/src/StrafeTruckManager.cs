using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the lanes and the trucks of the older truck AI (StrafeTruck).
/// </summary>
[System.Serializable]
public class StrafeTruckManager : MonoBehaviour {
	
	public Transform[] lanes = new Transform[0];
	
	public List<GameObject> currentTrucks = new List<GameObject>();
	
	public virtual void Start() {
		foreach(StrafeTruck truck in (StrafeTruck[])GameObject.FindObjectsOfType(typeof(StrafeTruck))) {
			this.currentTrucks.Add(truck.gameObject);
			if(truck.truckManager == null) {
				truck.truckManager = this;
			}
		}
	}
}
