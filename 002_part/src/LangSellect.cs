/*
 * Language button: plays the click sound, logs the chosen language name and passes the matching
 * CurrentLanguage value to Translator.SetCurrentLang. Each button holds its language in the state
 * field.
 */
using UnityEngine;
using System;

[System.Serializable]
public class LangSellect : BaseAction
{
	public MenuChoice state;
	
	public LangSellect() : base()
	{
	}
	
	public enum MenuChoice
	{
		English,
		French,
		Italian,
		German,
		Russian,
		Spanish,
		Chinese,
	}
	
	override public void OnAction()		
	{
		SFXSpawn.PlaySound(transform.position, new string[1]{"Button Click Menu"}, 10, 1);
        // Outside Android console builds the Chinese choice falls back to English; because the
        // field itself is overwritten, the button stays on English for every later press.
        if (!GlobalVars.isAndroidConsole)
            if (state == MenuChoice.Chinese)
                state = MenuChoice.English;

		// Each enum value maps one to one onto the CurrentLanguage value of the same name.
		switch (this.state)
		{
			case LangSellect.MenuChoice.English:
				print("English");
				Translator.SetCurrentLang(CurrentLanguage.English);
				break;
			case LangSellect.MenuChoice.French:
				print("French");
				Translator.SetCurrentLang(CurrentLanguage.French);
				break;
			case LangSellect.MenuChoice.Italian:
				print("Italian");
				Translator.SetCurrentLang(CurrentLanguage.Italian);
				break;
			case LangSellect.MenuChoice.German:
				print("German");
				Translator.SetCurrentLang(CurrentLanguage.German);
				break;
			case LangSellect.MenuChoice.Russian:
				print("Russian");
				Translator.SetCurrentLang(CurrentLanguage.Russian);
				break;
			case LangSellect.MenuChoice.Spanish:
				print("Spanish");
				Translator.SetCurrentLang(CurrentLanguage.Spanish);
				break;
			case LangSellect.MenuChoice.Chinese:
				print("Chinese");
				Translator.SetCurrentLang(CurrentLanguage.Chinese);
				break;
		}
	}
}
