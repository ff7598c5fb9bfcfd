/*
 * Wraps text to a fixed character width. ProduceBRFont is a greedy word wrap.
 * SplitLinesAccountForLongWords also wraps by words, but hands any word longer than a whole line
 * to LongWordLineDropping. That method cuts the word into line-sized pieces and reports how full
 * the last line is. NoSpaceDropLines cuts text into fixed-length chunks without regard to spaces.
 * LineSizeTest shows the long-word wrap on a TextMesh.
 */
using System;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class LongWordReturnData
{
	public string returnString;
	/// <summary>
	/// Holds the character count of the cut word's last piece, which the caller takes as how much
	/// of the current line is filled.
	/// </summary>
	public int remaningSpace;
}

[System.Serializable]
public class LimitLineSize : MonoBehaviour
{
	public LimitLineSize ()
	{
	}

	public static string ProduceBRFont (string input, int lineLength)
	{
		var paraSplit = input.Split("\n"[0]);
		var returnString = string.Empty;
		foreach (var para in paraSplit) {
			var wordSplit = para.Split(" "[0]);
			var currentLine = string.Empty;
			
			
			foreach (var word in wordSplit) {
				
				var WorkInLine = currentLine + " " + word;
				
				if (WorkInLine.Length > lineLength) {
					returnString = returnString + currentLine + "\n ";
					currentLine = word;
					
				} else 
                    currentLine = WorkInLine;
			}
			returnString = returnString + currentLine + "\n";
			
		}
		return returnString;
	}

	public static string SplitLinesAccountForLongWords (string input, int lineLength)
	{
		var paraSplit = input.Split("\n"[0]);
		
		var returnString = string.Empty;
		foreach (var para in paraSplit) {
			var wordSplit = para.Split(" "[0]);
			
			var currentLine = string.Empty;
			// Counts the characters of the words placed on the current line; spaces are not
			// counted.
			var stepText = 0;
			foreach (var word in wordSplit) {
				var StepDown = lineLength - stepText;
				if (word.Length > StepDown) {
					// A word longer than a full line is cut, and its first piece fills what
					// remains of this line. A shorter word that does not fit starts a new line.
					if (word.Length > lineLength) {
						var outputdata = LongWordLineDropping(word, lineLength, StepDown);
						currentLine = currentLine + " " + outputdata.returnString;
						stepText = outputdata.remaningSpace;
					} else {
						currentLine = currentLine + "\n" + word;
						stepText = word.Length;
						
					}
					
				} else {
					currentLine = currentLine + " " + word;
					stepText += word.Length;
				}
			}
			returnString = returnString + currentLine + "\n";
			
		}
		return returnString;
	}

	/// <summary>
	/// For a 25-character word, lineLength 10 and 4 spaces left, breaks go in at 4, 15 and 26. This
	/// gives pieces of 4, 10, 10 and 1 characters, and 1 is returned as remaningSpace.
	/// </summary>
	public static LongWordReturnData LongWordLineDropping (string longWord, int lineLength, int remainingSpaceOnLine)
	{
		var lineDrop = 0;
		if (longWord.Length > remainingSpaceOnLine) {
			longWord = longWord.Insert(remainingSpaceOnLine, "\n");
			// Each break steps over the "\n" inserted before it, so every full piece holds
			// lineLength characters.
			lineDrop = remainingSpaceOnLine + 1 + lineLength;
		}
		while (lineDrop < longWord.Length) {
			longWord = longWord.Insert(lineDrop, "\n");
			lineDrop = lineDrop + 1 + lineLength;
		}
		
		// The last piece starts lineLength characters before the next break would go.
		lineDrop = longWord.Length - (lineDrop - lineLength);
		
		
		return new LongWordReturnData { remaningSpace = lineDrop, returnString = longWord };
	}

	public static string NoSpaceDropLines (string data, int lineLength)
	{
		var broketlines = new System.Collections.Generic.List<string>();
		
		// Text no longer than lineLength comes back unchanged, with no trailing newline. Longer
		// text is chopped every lineLength characters, so "abcdefg" at 3 gives "abc\ndef\ng\n".
		if (data.Length > lineLength) {
			
			var lineholder = string.Empty;
			var count = 0;
			var i=0;
			for (i=0; i < data.Length; i+=1) {
				if (count >= lineLength) {
					broketlines.Add(lineholder);
					lineholder = string.Empty;
					count = 0;
				}
				lineholder = lineholder + data[i];
				count += 1;
			}
			broketlines.Add(lineholder);
			
			
			var finalString = string.Empty;
			for (i=0; i < broketlines.Count; i+=1)
				finalString = finalString + broketlines[i] + "\n";
			
			return finalString;
		} else
		
			return data;
	}
}	//LimitLineSize

[System.Serializable]
[UnityEngine.ExecuteInEditMode()]
public class LineSizeTest : MonoBehaviour
{
	public string testString = string.Empty;
	public TextMesh textMesh;

	/// <summary>
	/// Because of ExecuteInEditMode this also runs in the editor, rewrapping testString at 40
	/// characters every frame.
	/// </summary>
	public virtual void Update ()
	{
		if (textMesh != null)
			textMesh.text = LimitLineSize.SplitLinesAccountForLongWords(testString, 40);
	}
}
