using UnityEngine;

/// <summary>
/// One thing a gun may fire at, as DogfightStandardGuns lists them on mobile.
/// </summary>
[System.Serializable]
public class Target
{
	public Transform Location;
	public DestructableObject DestScript;
	public string tagItem = "";
	public string name = "";
}
