/*
 * Static helpers: a distance measured on the horizontal plane only, and a greedy word wrap that
 * breaks the text at newlines and then fills lines word by word.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Handyfunctions : MonoBehaviour
{
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}

	/// <summary>
	/// Zeroes Y on copies of both points, so (0,5,0) and (3,0,4) are 5 apart.
	/// </summary>
	public static float DistanceWithoutY (Vector3 Target1, Vector3 Target2)
	{
		Vector3 NewlocTarPos = Target1;
		NewlocTarPos.y = 0;
		
		Vector3 NEWmyLocation = Target2;
		NEWmyLocation.y = 0;
		
		return Vector3.Distance(NewlocTarPos, NEWmyLocation);
	}

	public static string GetWrappedText (string InputString, int StringLength)
	{
		var Paragraphs = InputString.Split("\n"[0]);
		var ReturnString = string.Empty;
		
		
		
		foreach (var paragraph in Paragraphs) {
			
			var ParagraphSplit = paragraph.Split(" "[0]);
			var currentLine = string.Empty;
			
			
			foreach (string word in ParagraphSplit) {
				
				var workinwordforlength = currentLine + " " + word;
				
				// The tested length includes the joining space. With limit 10, "aaaa bbbb cccc"
				// gives " aaaa bbbb\n cccc\n". A word longer than the limit stays whole.
				if (workinwordforlength.Length > StringLength) {
					ReturnString = ReturnString + currentLine + "\n ";
					currentLine = word;
					
				} else 
                    currentLine = workinwordforlength;
			
			} 
			
			
			ReturnString = ReturnString + currentLine + "\n";
		}
		
		
		return ReturnString;
	}
}
