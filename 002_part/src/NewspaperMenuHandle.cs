/*
 * Menu screen that shows a newspaper issue. GetIfNewspaperNext must run first, to pick the issue
 * and the game-over flag for a mission number. StartMenu then loads that issue's translated text,
 * removes asterisks, fits the text between two markers, and wires the done button to DonePressed.
 * DonePressed moves on to the end-game menu or the roster.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class NewspaperMenuHandle : MobileMenuHandle
{
	public TextMesh newspaperText;
	public Transform leftPoint;
	public Transform rightPoint;
	public MobileMenuManager menuManager;
	public string rosterMenuName;
	public string endGameMenuName;
	public DelegateCallerAction buttonFunctionCaller;
	private bool gameOver;
	public NewspaperNumbers[] newspaperNumbers;
	public NewspaperMenuHandle()
	{
		rosterMenuName = string.Empty;
		endGameMenuName = string.Empty;
		newspaperNumbers = new NewspaperNumbers[0];
	}
	public override void StartMenu()
	{
		base.StartMenu();
		if (buttonFunctionCaller != null)
		{
			// Rebound on every start, so the shared button action always calls this screen.
			buttonFunctionCaller.functionToCall = new MenuCallable(this.DonePressed);
		}
		// The key uses the stored state plus one: a state of 2 gives the key #News03.
		string newsText = Translator.GetText("#News0" + (NewsPaperScript.NewsPaperState + 1).ToString());
		// Asterisks next to a space are removed together with that space first, then any bare
		// asterisks left over.
		newsText = newsText.Replace("* ", string.Empty);
		newsText = newsText.Replace(" *", string.Empty);
		newsText = newsText.Replace("*", string.Empty);
		TextFormater.FitTextWithinWidth(newsText, newspaperText, leftPoint, rightPoint);
	}
	public override void EndMenu()
	{
		base.EndMenu();
	}
	/// <summary>
	/// For the first entry whose missionNumber matches, stores its issue in the static
	/// NewsPaperState, records gameOver, and returns true. With no match it returns false and
	/// changes neither. The float issue number is truncated, so 2.7 becomes 2.
	/// </summary>
	public virtual bool GetIfNewspaperNext(int missionNumber)
	{
		foreach (NewspaperNumbers newspaperNumber in newspaperNumbers)
		{
			if (newspaperNumber.missionNumber == missionNumber)
			{
				NewsPaperScript.NewsPaperState = (int)newspaperNumber.newspaperNumber;
				gameOver = newspaperNumber.gameOver;
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// ChangeMenu refuses during a running transition, and the press is then ignored.
	/// </summary>
	public override void DonePressed()
	{
		if (menuManager != null)
		{
			if (gameOver)
			{
				menuManager.ChangeMenu(endGameMenuName);
			}
			else
			{
				menuManager.ChangeMenu(rosterMenuName);
			}
		}
	}
	[Serializable]
	public class NewspaperNumbers
	{
		public int missionNumber;
		public float newspaperNumber;
		public bool gameOver;
		public NewspaperNumbers()
		{
		}
	}
}
