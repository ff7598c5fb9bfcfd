using UnityEngine;

/// <summary>
/// The player's plane in a strafing level.
/// </summary>
[System.Serializable]
public class StrafePlayerControl : MonoBehaviour {
	
	/// <summary>
	/// The point that ground guns aim at; when unset they aim at the plane itself.
	/// </summary>
	public Transform playerTargetPos;
}
