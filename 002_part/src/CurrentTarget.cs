/*
 * Plain serializable record pairing a target name with its transform and destructible script.
 */
using UnityEngine;

using System;

[System.Serializable]
public class CurrentTarget
{
	public string targetName = "";
	public Transform locationTransform = null;
	public DestructableObject objectScript = null;
}
