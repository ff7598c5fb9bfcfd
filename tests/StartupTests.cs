using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartupTests : IDisposable
{
	// The other tests read the texts in English.
	public void Dispose()
	{
		Translator.LanguageState = CurrentLanguage.English;
		Translator.LoadIntoMemoryText();
	}

	/// <summary>A new machine: empty save folder, the given platform and system language.</summary>
	static void NewMachine(RuntimePlatform platform, SystemLanguage language = SystemLanguage.English)
	{
		Host.Reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
		Application.platform = platform;
		Application.systemLanguage = language;
		GlobalVars.isAndroidConsole = false;
		Translator.SetLanguageInOptions = false;
		Translator.myHashtable.Clear();
		saveLoadSettings.currentSettingsData = new SettingsData();
		// Off PC the first scene holds the pad manager.
		if (platform != RuntimePlatform.WindowsPlayer) new GameObject("MogaControllerManager").AddComponent<Moga_Input>();
	}

	static string Boot()
	{
		new GameObject("Boot").AddComponent<Translator>();
		Host.Frame();
		return Application.loadedLevelName;
	}

	[Fact]
	public void StartUpPicksTheLanguageAndTheNextScene()
	{
		// First run on PC: English, then the language picker.
		NewMachine(RuntimePlatform.WindowsPlayer);
		Assert.Equal("Language", Boot());
		Assert.Equal("May", Translator.GetText("#May"));

		// A saved language is used and the splash screens come next.
		saveLoadSettings.currentSettingsData.language = "Fra";
		saveLoadSettings.Serialize();
		saveLoadSettings.currentSettingsData = new SettingsData();
		Assert.Equal("SplashScreens", Boot());
		Assert.Equal(CurrentLanguage.French, Translator.LanguageState);
		Assert.Equal("mai", Translator.GetText("#May"));
	}

	[Fact]
	public void OffPcTheSystemLanguageIsUsedElseTheMobileMenuPicksOne()
	{
		NewMachine(RuntimePlatform.Android, SystemLanguage.German);
		Assert.Equal("ControllTypeSet", Boot());
		Assert.Equal("Ger", saveLoadSettings.currentSettingsData.language);
		Assert.Equal("Mai", Translator.GetText("#May"));

		// Chinese only on the Android console.
		NewMachine(RuntimePlatform.Android, SystemLanguage.Chinese);
		Assert.Equal("Mobile Menu", Boot());
		Assert.Equal("Language", MobileMenuManager.loadMenu);
		Assert.Equal(CurrentLanguage.English, Translator.LanguageState);
	}

	[Fact]
	public void ChoosingALanguageSavesItReloadsTextsAndMovesOn()
	{
		NewMachine(RuntimePlatform.WindowsPlayer);
		Boot();

		// The mobile picker saves and reloads without a scene change.
		var choose = new GameObject("Italiano").AddComponent<MobileChooseLanguageAction>();
		choose.language = CurrentLanguage.Italian;
		choose.OnAction();
		Assert.Equal("maggio", Translator.GetText("#May"));
		saveLoadSettings.DeserializeFunc();
		Assert.Equal("Iti", saveLoadSettings.currentSettingsData.language);

		// The desktop picker moves on: to the splash screens, or back to the options.
		var pick = new GameObject("Picker").AddComponent<LangSellect>();
		pick.state = LangSellect.MenuChoice.Spanish;
		pick.OnAction();
		Host.Frame();
		Assert.Equal("SplashScreens", Application.loadedLevelName);
		Assert.Equal("mayo", Translator.GetText("#May"));
		Translator.SetLanguageInOptions = true;
		pick.OnAction();
		Host.Frame();
		Assert.Equal("OptionsMenu", Application.loadedLevelName);
		Assert.False(Translator.SetLanguageInOptions);

		// Chinese falls back to English off the Android console.
		pick.state = LangSellect.MenuChoice.Chinese;
		pick.OnAction();
		Host.Frame();
		Assert.Equal(CurrentLanguage.English, Translator.LanguageState);

		// The testing switch follows its field each frame.
		var testing = new GameObject("Switch").AddComponent<TestingLanguageSwitch>();
		Host.Frame();
		testing.currentLang = CurrentLanguage.Russian;
		Host.Frame();
		Assert.Equal("мая", Translator.GetText("#May"));
	}

	[Fact]
	public void TextsDatesRanksAndEndings()
	{
		NewMachine(RuntimePlatform.WindowsPlayer);
		Boot();
		Assert.Equal("MISSINGNO - #NoSuchKey", Translator.GetText("#NoSuchKey"));
		Assert.Equal("Tap Join to join the squadron.", Translator.GetText("#TutJoin"));
		Assert.Equal("1 March 1917", Translator.GetDate(0));
		Assert.Equal("4 April 1918", Translator.ReturnFormatedDateFromInts(4, 4, 1918));

		// The random date lies between this mission's date and the next one's, across a month end.
		SaveLoadData.currentSaveData = new SaveAccount();
		SaveLoadData.currentSaveData.MissionUpto = 10;
		for (int i = 0; i < 20; i++)
			Assert.Contains(Translator.GetRandomDate(), new[] { "31 March 1917", "1 April 1917", "2 April 1917", "3 April 1917" });

		Assert.Equal("Second Lieutenant", Translator.TranslateRank(12));
		Assert.Equal("Lieutenant", Translator.TranslateRank(13));
		Assert.Equal("Captain", Translator.TranslateRank(33));
		Assert.Equal("Major", Translator.TranslateRank(34));
		Assert.Equal("Lieutenant Colonel", Translator.TranslateRank(67));
		Assert.Equal("Expert shot", Translator.GetSkillRankName(3, 7));
		Assert.Equal("OUR", Translator.GetSkillRankName(0, 9));
		Assert.Equal("Shot down", Translator.PersonState(11));
		Assert.Equal("Null", Translator.PersonState(3));
		Assert.Equal("Luxeuil", Translator.GetMissionBase(43));
		Assert.Equal("Amiens", Translator.GetMissionBase(44));
		Assert.Equal("Rheims", Translator.GetMissionBase(173));
		Assert.Equal("Field hospital", Translator.GetStrafeTarg("BUILDING_MEDIC"));
		Assert.Null(Translator.GetStrafeTarg("CASTLE"));
		Assert.Equal("I was shot down on the bombing run.", Translator.GetMissionEnding(EndingTypes.BombShot));
		Assert.Equal("My guns jammed.", Translator.GetRandomMissionEndMsg(1));
	}
}
