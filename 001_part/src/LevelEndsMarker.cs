/*
 * Tags an object as a level's start or end point, defaulting to end.
 */
using UnityEngine;

public class LevelEndsMarker : MonoBehaviour {
	
	public enum LevelPoint
	{
		START,END
	}

	public LevelPoint end = LevelPoint.END;
}
