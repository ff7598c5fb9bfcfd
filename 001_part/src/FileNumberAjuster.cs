/*
 * On start, renames a run of numbered files, moving each from the original folder to the target
 * folder with its number raised by incrementIDBy.
 */
using UnityEngine;
using System.IO;

public class FileNumberAjuster : MonoBehaviour {
	
	public string originalPath = string.Empty;
	public string targetPath = string.Empty;
	public string fileIDShort = string.Empty;
	public string fileExtention = ".wav";
	public int incrementIDBy = 5;
	
	public int startNumber = 80;
	public int endNumber = 80;

	// Use this for initialization
	void Start () 
	{
		// Stops before endNumber, so the equal defaults move nothing; e.g. 80 to 82 with increment
		// 5 moves numbers 80 and 81 to 85 and 86.
		for (int i = startNumber;i<endNumber;i++)
		{
			File.Move(originalPath+fileIDShort+i.ToString()+fileExtention,
				targetPath+fileIDShort+(i+incrementIDBy).ToString()+fileExtention);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
