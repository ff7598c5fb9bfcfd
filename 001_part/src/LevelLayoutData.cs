using UnityEngine;
using System;
using System.Collections.Generic;

//Stores the level layout
[System.Serializable]
public class LevelLayoutData
{
	public string screenShotName = string.Empty;
	public List<ObjectData> data = new List<ObjectData>();
	public StrafeWeather strafeWeather = StrafeWeather.DAY_TIME;
	public bool raining = false;
	public bool dusty = false;
	public bool sea = false;
	public Vector3 startPoint = new Vector3();
	public Vector3 endPoint = new Vector3();
	//Convoy data
	public List<string> trainObjects = new List<string>();	
	public Vector3 trainStartPos = new Vector3();
	/// <summary>
	/// Used whenever a layout does not name its own info file.
	/// </summary>
	public string levelInfoFileName = "StrafingInfo1";
	public List<Vector3> vehicleLaneLocations = new List<Vector3>();
	
	
	public EnemyTypes primaryTarget = EnemyTypes.NA;
	public List<EnemyTypes> secondaryTargets = new List<EnemyTypes>();
	
	public PrimaryBombingDescriptions primeBombingTarget = PrimaryBombingDescriptions.COMMAND_POST;
	public int noOfBombs = 0;
	
	public List<SecondaryBombingDescriptions> secondBombingTarget = new List<SecondaryBombingDescriptions>();
	
	public List<BombingTargetNameItem> bombingTargetNamesList = new List<BombingTargetNameItem>();
	
	public string tacticalImageFileName = string.Empty;
	
	/// <summary>
	/// Saved layouts may hold these by name (XML) or by index (Unity), so rename or reorder members
	/// with care.
	/// </summary>
	public enum StrafeWeather
	{
		MORNING,DAY_TIME,FOG
	}
	
	//TYpe of objects
	public enum EnemyTypes
	{
		NA,//okay
		INFANTRY,//okay
		TRUCK,//okay
		TRUCK_MEDIC,//okay
		TRUCK_ARTILLERY,//okay
		TRAIN,//okay
		TRAIN_ARTILLERY,//okay
		TRAIN_CARRAGE,//okay
		BUILDING,//okay
		BUILDING_MEDIC,//okay
		FODDER,//okay
		SHIP,//okay
		SUBMARINE,//okay
		ARTILLERY,//okay
		BOMBING_AIRCRAFT//okay
	}
	
	//What to bomb in church of bombing
	public enum PrimaryBombingDescriptions
	{
		COMMAND_POST,//okay
		AERODROME,//okay
		TRAIN,//okay
		BRIDGE,//okay
		TRAIN_STATION,//okay
		U_BOATS,//okay
		MUNITIONS_DUMP,//okay
		U_BOAT_FACTORY,//okay
		ENGINE_FACTORY,//okay
		RUBBER_FACTORY,//okay
		MUNITIONS_FACTORY,//okay
		TOWN_SQUARE,//okay
		GASOLINE_FACTORY,//okay
		ZEPPELIN_FACTORY,//okay
		SHIPYARD//okay
		
	}
	
	public enum SecondaryBombingDescriptions
	{
		NONE,
		PLANES,
		TRUCKS,
		TRAIN,
		BATTLESHIP
	}
	
	/// <summary>
	/// NA is the only member.
	/// </summary>
	public enum BombingTargetNames
	{
		NA
	}
	
	[System.Serializable]
	public class ObjectData
	{
		//For Snap On 
		public bool snapToGrid = false;
		public List<SoldierNodeItem> soldierNodes = new List<SoldierNodeItem>();
		
		//Generitic Object Data
		public string itemIdentifier = string.Empty;
		public Vector3 position = new Vector3();
		/// <summary>
		/// Defaults to a zero vector, so a layout that never sets it gets zero scale.
		/// </summary>
		public Vector3 scale = new Vector3();
		/// <summary>
		/// new Quaternion() is (0,0,0,0), not identity; set it before using it as a rotation.
		/// </summary>
		public Quaternion rotation = new Quaternion();
	
		//For Snap On 
		public Vector3 targetSize = new Vector3();
		public SnapToGridObject.ScaleDirection scaleDirection = SnapToGridObject.ScaleDirection.UP;		
		/// <summary>
		/// Unlike scale, this one defaults to 4 on each axis.
		/// </summary>
		public Vector3 snapObjectScale = new Vector3(4,4,4);
	}
	
	[System.Serializable]
	public class BombingTargetNameItem
	{
		public string itemIdentifier = string.Empty;
		public Vector3 position = new Vector3();
		public string targetName = string.Empty;
	}
	
	//For Nodes
	[System.Serializable]
	public class SoldierNodeItem
	{
		public int index = 0;
		public Vector3 point = new Vector3();
		/// <summary>
		/// New nodes fire unless cleared.
		/// </summary>
		public bool fireNode = true;
	}
}
