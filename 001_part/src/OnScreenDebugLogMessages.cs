/*
 * Captures every Unity log message and draws the most recent few as a screen-sized label, followed
 * by the running message count and the current quality level index.
 */
using UnityEngine;
using System.Collections.Generic;

public class OnScreenDebugLogMessages : MonoBehaviour
{
	private uint totalMessages = 0;
	private List<string> messages = new List<string>();
	private string displayMessage = string.Empty;
	public int numberOfMessagesToShow = 5;
	
	void Awake()
	{
		Application.RegisterLogCallback(new Application.LogCallback(Append));
		totalMessages = 0;
		// Kept across scene loads so the registered callback keeps collecting messages.
		DontDestroyOnLoad(gameObject);
	}
	
	private void Append(string logString, string stackTrace, LogType type)
	{
		messages.Add(logString);
		++totalMessages;
		// Drops oldest first; e.g. with 5 shown, the sixth message removes the first.
		while (messages.Count > numberOfMessagesToShow)
			messages.RemoveAt(0);
	
		
		displayMessage = string.Empty;
		foreach(string s in messages)
		{
			displayMessage+= s+"\n";
		}
		displayMessage+= totalMessages.ToString()+"\n";
		displayMessage+= QualitySettings.GetQualityLevel().ToString();
	}
	
	void OnGUI()
	{
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), displayMessage);
	}
}
