using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the strafing level from its layout file: places the level's objects, and lists its trucks
/// and lanes for StrafeLoadTruckManager.
/// </summary>
[System.Serializable]
public class LevelBlockManager : MonoBehaviour {
	
	[System.Serializable]
	public class LevelItem
	{
		public string itemIdentifierResouce = string.Empty;
		public Vector3 position = new Vector3();
		public Quaternion rotation = Quaternion.identity;
		public Vector3 scale = new Vector3(1,1,1);
		public bool created;
	}
	
	private static LevelBlockManager instance;
	
	public LevelLayoutData levelData;
	
	public List<LevelItem> truckData = new List<LevelItem>();
	
	public List<Vector3> truckLaneData = new List<Vector3>();
	
	public static LevelBlockManager GetInstance() {
		return instance;
	}
	
	/// <summary>
	/// Builds in Awake, so the trucks are listed before the truck manager's Start reads them.
	/// </summary>
	public virtual void Awake() {
		instance = this;
		LevelBlockEnableManager.setupCompleate = false;
		// The level number is the three digits after the mission kind, as in the briefing: "2001"
		// loads "Level Files/StrafingLevel1".
		int num = int.Parse(Diary.CurrentMissionStuff.Substring(1, 3));
		TextAsset layoutFile = (TextAsset)Resources.Load("Level Files/StrafingLevel" + num, typeof(TextAsset));
		this.levelData = Serialization.RawDeserialize<LevelLayoutData>(layoutFile.text);
		this.truckLaneData = this.levelData.vehicleLaneLocations;
		foreach(LevelLayoutData.ObjectData item in this.levelData.data) {
			GameObject prefab = (GameObject)Resources.Load(item.itemIdentifier, typeof(GameObject));
			if(prefab == null) {
				Debug.Log("Error could not find: " + item.itemIdentifier + " in Resources");
			} else if(prefab.GetComponent(typeof(StrafeLoadTruck)) != null) {
				// Trucks are spawned by StrafeLoadTruckManager, which also puts them on the lanes.
				LevelItem truck = new LevelItem();
				truck.itemIdentifierResouce = item.itemIdentifier;
				truck.position = item.position;
				truck.rotation = item.rotation;
				truck.scale = item.scale;
				this.truckData.Add(truck);
			} else {
				GameObject GO = (GameObject)Instantiate(prefab, item.position, item.rotation);
				GO.transform.localScale = item.scale;
				SnapToGridObject snap = (SnapToGridObject)GO.GetComponent(typeof(SnapToGridObject));
				if(item.snapToGrid && snap != null) {
					snap.targetSize = item.targetSize;
					snap.scaleDirection = item.scaleDirection;
					snap.snapObjectScale = item.snapObjectScale;
				}
			}
		}
		LevelBlockEnableManager.setupCompleate = true;
	}
}
