using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the strafing or bombing level from its layout file: places the level's objects, and lists
/// its trucks and lanes for StrafeLoadTruckManager. It starts the bombing run with the layout's bombs,
/// places its primary targets (each one of primeBombingTarget) and counts its secondary ones, one for
/// each entry of secondBombingTarget; a strafing layout has neither.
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
	
	public List<BaseEnemy> primeTargets = new List<BaseEnemy>();
	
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
		// loads "Level Files/StrafingLevel1", "3001" "Level Files/BombingLevel1". Flight school's
		// lessons have no briefing: its StrafeTest and Bombing scenes fly level 1 of their kind.
		string mission = ZenraviaScenes.TutorialEngaged ? (Application.loadedLevelName == "Bombing" ? "3001" : "2001") : Diary.CurrentMissionStuff;
		int levelNumber = int.Parse(mission.Substring(1, 3));
		string kind = mission[0] == '3' ? "BombingLevel" : "StrafingLevel";
		TextAsset layoutFile = (TextAsset)Resources.Load("Level Files/" + kind + levelNumber, typeof(TextAsset));
		this.levelData = Serialization.RawDeserialize<LevelLayoutData>(layoutFile.text);
		this.truckLaneData = this.levelData.vehicleLaneLocations;
		if(ZenraviaScenes.TutorialEngaged) {
			// A lesson's strafing targets, which a briefing would set, are the layout's.
			ScoreCalcStrafing.SetPrimary(this.levelData.primaryTarget);
			ScoreCalcStrafing.SecondryTargets = this.levelData.secondaryTargets.ToArray();
		}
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
				GameObject placed = (GameObject)Instantiate(prefab, item.position, item.rotation);
				placed.transform.localScale = item.scale;
				SnapToGridObject snap = (SnapToGridObject)placed.GetComponent(typeof(SnapToGridObject));
				if(item.snapToGrid && snap != null) {
					snap.targetSize = item.targetSize;
					snap.scaleDirection = item.scaleDirection;
					snap.snapObjectScale = item.snapObjectScale;
				}
			}
		}
		ScoreCalcBombing.StartRun(this.levelData.noOfBombs);
		foreach(LevelLayoutData.BombingTargetNameItem target in this.levelData.bombingTargetNamesList) {
			GameObject targetObject = (GameObject)Instantiate(Resources.Load(target.itemIdentifier, typeof(GameObject)), target.position, Quaternion.identity);
			this.primeTargets.Add((BaseEnemy)targetObject.GetComponent(typeof(BaseEnemy)));
			ScoreCalcBombing.AddPrimary(this.PrimeTargetName());
		}
		foreach(LevelLayoutData.SecondaryBombingDescriptions target in this.levelData.secondBombingTarget) {
			ScoreCalcBombing.AddSecondary(ScoreCalcBombing.ConvertNameToType(target.ToString()));
		}
		LevelBlockEnableManager.setupCompleate = true;
	}
	
	public BombingEnemyName PrimeTargetName() {
		return (BombingEnemyName)System.Enum.Parse(typeof(BombingEnemyName), this.levelData.primeBombingTarget.ToString());
	}
}
