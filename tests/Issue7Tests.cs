/*
 * Drives the menu and scene components the way a player would. Each test calls NewGame to reset
 * shared static state and point saving at a fresh temporary folder, builds components with Make,
 * wires their public fields by hand, and calls OnAction as a button press would. Checks that
 * depend on a scene load or on per-frame code come after a Host.Frame call. Results are read from
 * menu fields, Loading.LoadingTarget and Application.loadedLevelName, or from the save reloaded
 * off disk through Reloaded, so a passing check shows the data was written. Because the game keeps
 * its state in statics, NewGame must run first in every test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Issue 7: the desktop menus and the older full-screen scenes, driven through their buttons.
public class Issue7Tests
{
	/// <summary>An empty save folder, English texts, default settings, an unsaved new game in slot 0.</summary>
	static void NewGame()
	{
		Host.Reset();
		// A new GUID folder per call means saves and settings written by one test never appear as
		// used slots in another.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
		Application.isQuitting = false;
		// The language is set before the texts are loaded, because later checks compare against
		// English strings such as "Novice flyer" and "Easy".
		Translator.LanguageState = CurrentLanguage.English;
		Translator.LoadIntoMemoryText();
		SaveLoadData.SetSaveFolder();
		saveLoadSettings.SetSaveFolder();
		saveLoadSettings.currentSettingsData = new SettingsData();
		SaveLoadData.currentSaveSlot = 0;
		SaveLoadData.currentSaveData = new SaveAccount();
		SaveLoadData.FetchCurrentData();
		// These statics outlive a test: others set PlayerSellected to 1, DebugMode and
		// FromOptionsMenu to true, and the tutorial flags, so each must be put back here.
		GlobalVars.PlayerSellected = 0;
		GlobalVars.DebugMode = false;
		SaveSlot.FromOptionsMenu = false;
		Loading.LoadingTarget = "";
		DogfightController.TutorialMission = false;
		ZenraviaScenes.TutorialEngaged = false;
	}

	/// <summary>
	/// Every call creates its own GameObject, so two buttons of the same type never share fields or
	/// renderers.
	/// </summary>
	static T Make<T>() where T : Component { return new GameObject(typeof(T).Name).AddComponent<T>(); }

	/// <summary>
	/// Each TextMesh sits on its own object; menus write their rows into these arrays by index.
	/// </summary>
	static TextMesh[] Texts(int count)
	{
		var texts = new TextMesh[count];
		for (int i = 0; i < count; i++) texts[i] = Make<TextMesh>();
		return texts;
	}

	/// <summary>
	/// Clearing the in-memory account before fetching makes the result come from what was last
	/// saved, so unsaved changes do not show up. It also replaces currentSaveData, so later code
	/// works on the reloaded copy.
	/// </summary>
	static SaveAccount Reloaded()
	{
		SaveLoadData.currentSaveData = null;
		SaveLoadData.FetchCurrentData();
		return SaveLoadData.currentSaveData;
	}

	/// <summary>
	/// Bar i stands for skill i: the checks below show bar 0 saved as FlyingSkill and bar 3 as
	/// ShootingSkill.
	/// </summary>
	static MainMenu FlightSchool()
	{
		var menu = Make<MainMenu>();
		for (int i = 0; i < 4; i++)
		{
			var slider = Make<SliderActionCaller>();
			var bar = slider.gameObject.AddComponent<AssignSkillSliderBarAction>();
			bar.slider = slider;
			bar.mainMenu = menu;
			bar.sliderIndex = i;
			// Registering the bar as the slider's listener is what lets IncrementSliderAction's
			// moves of the slider reach the bar and the free-point count.
			slider.onSliderChanged.Add(bar);
			menu.skillBars[i] = bar;
		}
		return menu;
	}

	/// <summary>
	/// Each choice gets a fresh button, pressed in order, so a pair such as Delete then DeleteYes
	/// plays out a confirmation.
	/// </summary>
	static void Press(MainMenu menu, params FlightSchoolMenu.MenuChoice[] choices)
	{
		foreach (var choice in choices)
		{
			var button = Make<FlightSchoolMenu>();
			button.menu = menu;
			button.state = choice;
			button.OnAction();
		}
	}

	static void Pick(MainMenu menu, int pilot)
	{
		var button = Make<PilotsNamesButtons>();
		button.menu = menu;
		// The pilot number is an index into the save's characters list.
		button.ButtonPlayerID = pilot;
		button.OnAction();
	}

	static void Skill(MainMenu menu, int skill, bool up)
	{
		var button = Make<SkillBarChangeAction>();
		button.MainMenuScript = menu;
		button.SkillChosen = skill;
		// true raises the skill by one, false lowers it, as the 9 → 8 and 1 → 2 steps below show.
		button.LeftRight = up;
		button.OnAction();
	}

	[Fact]
	public void FlightSchoolAddsANamedPilotWithinHisPointsAndDeletesHimOnlyAfterYes()
	{
		NewGame();
		var menu = FlightSchool();
		var toSchool = Make<MenuAction>();
		toSchool.menu = menu;
		toSchool.OnAction();
		// MenuState 1 is the flight school list; the naming page is 2, the skill page 3 and the
		// delete question 5.
		Assert.Equal(1, menu.MenuState);
		Press(menu, FlightSchoolMenu.MenuChoice.Add);
		var name = Make<AddNewPilotMenu>();
		name.menu = menu;
		name.state = AddNewPilotMenu.MenuChoice.Continue;
		name.OnAction();
		Assert.Equal(2, menu.MenuState);
		// The name is typed with spaces around it; the saved name below is trimmed.
		Host.Type(" Albert Ball ");
		Host.Frame();
		name.OnAction();
		Assert.Equal(3, menu.MenuState);
		// A new pilot starts with every bar at 1 and 8 points to spend.
		Assert.Equal(8, menu.FreePoints);

		// The flying bar's + button: 1 → 4 → 7, then 10 asks for 3 of the 2 left and gives one back.
		var more = Make<IncrementSliderAction>();
		more.slider = menu.skillBars[0].slider;
		more.inctementAmmount = 0.3f;
		more.pointsSlider = true;
		more.gameMenu = menu;
		more.OnAction();
		more.OnAction();
		Assert.Equal(2, menu.FreePoints);
		more.OnAction();
		Assert.Equal(9, menu.skillBars[0].currentNumberOfPoints);
		Assert.Equal(0, menu.FreePoints);
		// With no free points left, neither the fourth + press nor raising shooting changes
		// anything: bar 0 stays 9 and bar 3 stays at 1.
		more.OnAction();
		Skill(menu, 3, true);
		Assert.Equal(9, menu.skillBars[0].currentNumberOfPoints);
		Assert.Equal(1, menu.skillBars[3].currentNumberOfPoints);
		// Lowering flying from 9 to 8 frees one point, which the next press spends on shooting (1
		// → 2). The saved skills are 8, 1, 1, 2: four starting 1s plus all 8 points.
		Skill(menu, 0, false);
		Skill(menu, 3, true);

		// Done both returns to the list and writes the pilot; reloading from disk proves the
		// write.
		name.state = AddNewPilotMenu.MenuChoice.Done;
		name.OnAction();
		Assert.Equal(1, menu.MenuState);
		PilotRecord pilot = Reloaded().characters[0];
		Assert.Equal("Albert Ball", pilot.Name);
		Assert.Equal(new[] { 8, 1, 1, 2 }, new[] { pilot.FlyingSkill, pilot.MechSkill, pilot.StaminaSkill, pilot.ShootingSkill });

		Pick(menu, 0);
		Press(menu, FlightSchoolMenu.MenuChoice.Delete);
		Assert.Equal(5, menu.MenuState);
		// DeleteNo removes nothing; only Delete followed by DeleteYes empties the list and returns
		// to state 1.
		Press(menu, FlightSchoolMenu.MenuChoice.DeleteNo);
		Assert.Single(Reloaded().characters);
		Press(menu, FlightSchoolMenu.MenuChoice.Delete, FlightSchoolMenu.MenuChoice.DeleteYes);
		Assert.Empty(Reloaded().characters);
		Assert.Equal(1, menu.MenuState);
	}

	[Fact]
	public void OnlyAPilotWithWingsJoinsTheSquadronAndQuitAsksFirst()
	{
		NewGame();
		// Pilot 1 is created with 1, 2, 3, 4; the view page below shows the first as "Novice
		// flyer" and the fourth as "Average shot".
		CharRec.CreateNewPilot("Cecil Lewis", 3, 3, 3, 3);
		CharRec.CreateNewPilot("Mick Mannock", 1, 2, 3, 4);
		var menu = FlightSchool();
		menu.viewSkillTexts = Texts(4);
		menu.MenuState = 1;
		Pick(menu, 1);
		// Before training he is refused: the menu stays on the list and no roster is made.
		Press(menu, FlightSchoolMenu.MenuChoice.JoinSquad);
		Assert.Equal(1, menu.MenuState);
		Assert.Empty(SaveLoadData.currentSaveData.Roster);
		Press(menu, FlightSchoolMenu.MenuChoice.View);
		Assert.Equal(4, menu.MenuState);
		Assert.Equal("Novice flyer", menu.viewSkillTexts[0].text);
		Assert.Equal("Average shot", menu.viewSkillTexts[3].text);

		// Training marks the tutorial flags, queues the dogfight test scene and makes the picked
		// pilot the selected player.
		Press(menu, FlightSchoolMenu.MenuChoice.BackFromView, FlightSchoolMenu.MenuChoice.Training);
		Assert.True(DogfightController.TutorialMission);
		Assert.True(ZenraviaScenes.TutorialEngaged);
		Assert.Equal("DogfightPrefabTest", Loading.LoadingTarget);
		Assert.Equal(1, GlobalVars.PlayerSellected);
		// Flight school over (ExtraMissions' No): he has his wings and may join.
		var skip = Make<ExtraMissions>();
		skip.ExtraMissionState = ExtraMissions.PlayExtraMissions.No;
		skip.OnAction();
		// Joining now leaves the school (state 0) and saves a roster of 12 entries.
		Press(menu, FlightSchoolMenu.MenuChoice.JoinSquad);
		Assert.Equal(0, menu.MenuState);
		Assert.Equal(12, Reloaded().Roster.Count);

		var sub = Make<SubMenu>();
		sub.mainMenu = menu;
		var quit = Make<SubMenuAction>();
		quit.menu = sub;
		quit.state = SubMenuAction.MenuChoice.Quit;
		quit.OnAction();
		// Quit only opens the question (state 6); QuitNo goes back to state 0 without quitting,
		// and only QuitYes sets isQuitting.
		Assert.Equal(6, menu.MenuState);
		Press(menu, FlightSchoolMenu.MenuChoice.QuitNo);
		Assert.Equal(0, menu.MenuState);
		Assert.False(Application.isQuitting);
		quit.OnAction();
		Press(menu, FlightSchoolMenu.MenuChoice.QuitYes);
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void ContinueNeedsASquadronAndTheRosterAndTopTenListThePilots()
	{
		NewGame();
		CharRec.CreateNewPilot("Albert Ball", 3, 3, 3, 3);
		SaveLoadData.currentSaveData.characters[0].Kills = 5;
		var sub = Make<SubMenu>();
		sub.continueLevel = "Roster";
		var go = Make<SubMenuAction>();
		go.menu = sub;
		go.state = SubMenuAction.MenuChoice.Continue;
		// A pilot alone is not enough: with no roster, Continue loads nothing, and the level name
		// stays empty after a frame.
		go.OnAction();
		Host.Frame();
		Assert.Equal("", Application.loadedLevelName);
		SquadronRec.CreateNewRoster();
		// The roster, a memorial and the player's pilot now carry 9, 7 and 5 kills, so the three
		// top-ten rows list them in that order.
		SaveLoadData.currentSaveData.Roster[3].Kills = 9;
		SaveLoadData.currentSaveData.Memorials.Add(new MemorialRecord { Name = "Fallen", Kills = 7 });
		go.OnAction();
		Host.Frame();
		Assert.Equal("Roster", Application.loadedLevelName);

		var roster = Make<RosterMenu>();
		roster.nameTexts = Texts(2);
		var top = Make<Top10Pilots>();
		top.nameTexts = Texts(3);
		top.okLevel = "Newspaper";
		Host.Frame();
		// The roster's first row is the player with his rank; the second is squadron member 0 with
		// his generated rank.
		Assert.Equal(CharRec.GetPlayerRank(0) + " Albert Ball", roster.nameTexts[0].text);
		Assert.Equal(SquadronRec.GenerateSpecificRank(0) + " " + SquadronRec.GetSpecificName(0), roster.nameTexts[1].text);
		Assert.Equal(new[] { SquadronRec.GetSpecificName(3), "Fallen", "Albert Ball" }, Array.ConvertAll(top.nameTexts, t => t.text));
		var next = Make<RosterMenuAction>();
		next.menu = roster;
		// The roster's button only queues DiaryNew through Loading; the top-ten OK button loads
		// okLevel directly.
		next.OnAction();
		Assert.Equal("DiaryNew", Loading.LoadingTarget);
		var ok = Make<top10Button>();
		ok.menu = top;
		ok.OkNotBack = true;
		ok.OnAction();
		Host.Frame();
		Assert.Equal("Newspaper", Application.loadedLevelName);
	}

	/// <summary>
	/// One frame runs before returning, so the slot texts, views and back button already show the
	/// state of the saves when the caller checks them.
	/// </summary>
	static SaveSlot SaveMenu()
	{
		var menu = Make<SaveSlot>();
		menu.slotTexts = Texts(3);
		menu.mainView = new GameObject("Main");
		menu.newGameView = new GameObject("New");
		menu.backButton = new GameObject("Back");
		menu.difficultyText = Make<TextMesh>();
		Host.Frame();
		return menu;
	}

	/// <summary>
	/// The slot is read only by tasks that take one, such as Load and Delete.
	/// </summary>
	static void Do(SaveSlot menu, SaveMenuAction.SaveMenuTasks task, int slot = 0)
	{
		var button = Make<SaveMenuAction>();
		button.MenuTarg = menu;
		button.saveMenuTask = task;
		button.slotifTrue = slot;
		button.OnAction();
	}

	[Fact]
	public void SaveMenuStartsANewGameInAnEmptySlotAndLoadsAUsedOne()
	{
		NewGame();
		// No game in play: the back button is hidden, and slot 1, being empty, reads "New game".
		SaveLoadData.currentSaveData = null;
		var menu = SaveMenu();
		Assert.Equal("New game", menu.slotTexts[1].text);
		Assert.False(menu.backButton.activeSelf);
		// Loading an empty slot opens the new-game view instead of loading.
		Do(menu, SaveMenuAction.SaveMenuTasks.Load, 1);
		Assert.True(menu.newGameView.activeSelf);
		Assert.False(menu.mainView.activeSelf);
		// Two steps right show "Easy"; one step left from there is saved as difficulty 2.
		Do(menu, SaveMenuAction.SaveMenuTasks.DiffRight);
		Do(menu, SaveMenuAction.SaveMenuTasks.DiffRight);
		Assert.Equal("Easy", menu.difficultyText.text);
		Do(menu, SaveMenuAction.SaveMenuTasks.DiffLeft);
		Do(menu, SaveMenuAction.SaveMenuTasks.Target);
		// OkNew saves into the chosen slot 1, makes it current and loads MainMenu.
		Do(menu, SaveMenuAction.SaveMenuTasks.OkNew);
		Host.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		SaveAccount save = Reloaded();
		Assert.Equal(1, SaveLoadData.currentSaveSlot);
		Assert.Equal(2, save.Difficulty);
		Assert.True(save.Targets);

		SaveLoadData.currentSaveData = null;
		SaveLoadData.currentSaveSlot = 0;
		menu = SaveMenu();
		// The used slot now shows the date for mission 0, and loading it restores its difficulty.
		Assert.Equal(Translator.GetDate(0), menu.slotTexts[1].text);
		Do(menu, SaveMenuAction.SaveMenuTasks.Load, 1);
		Assert.Equal(1, SaveLoadData.currentSaveSlot);
		Assert.Equal(2, SaveLoadData.currentSaveData.Difficulty);
	}

	[Fact]
	public void FromTheOptionsBackReturnsToTheGameInPlayUnlessItWasDeleted()
	{
		NewGame();
		// Slot 0 is saved at mission 0 and slot 2 at mission 7, with slot 2 left as the game in
		// play.
		SaveLoadData.SaveCurrentData();
		SaveLoadData.currentSaveSlot = 2;
		SaveLoadData.currentSaveData.MissionUpto = 7;
		SaveLoadData.SaveCurrentData();
		var load = Make<OptionsMenuAction>();
		load.menu = Make<Options>();
		load.state = OptionsMenuAction.MenuChoice.LoadGame;
		load.OnAction();
		Host.Frame();
		Assert.Equal("SaveMenu", Application.loadedLevelName);
		var menu = SaveMenu();
		// Opened from the options with a game in play, the save menu shows its back button.
		Assert.True(menu.backButton.activeSelf);
		Do(menu, SaveMenuAction.SaveMenuTasks.Delete, 0);
		Do(menu, SaveMenuAction.SaveMenuTasks.DeleteYes);
		Assert.Equal(new[] { false, false, true }, SaveLoadData.SlotStatus);
		// The live account is blanked so the next check proves Back reloads slot 2 from disk.
		SaveLoadData.currentSaveData = new SaveAccount();
		Do(menu, SaveMenuAction.SaveMenuTasks.Back);
		Host.Frame();
		Assert.Equal("OptionsMenu", Application.loadedLevelName);
		Assert.Equal(7, SaveLoadData.currentSaveData.MissionUpto);

		SaveSlot.FromOptionsMenu = true;
		menu = SaveMenu();
		// Deleting the slot in play hides the back button; Back then loads nothing, and the save
		// menu is still there.
		Do(menu, SaveMenuAction.SaveMenuTasks.Delete, 2);
		Do(menu, SaveMenuAction.SaveMenuTasks.DeleteYes);
		Assert.False(menu.backButton.activeSelf);
		Do(menu, SaveMenuAction.SaveMenuTasks.Back);
		Host.Frame();
		Assert.Equal("OptionsMenu", Application.loadedLevelName);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<SaveSlot>());
	}

	/// <summary>
	/// A fresh options button per choice, pressed in order.
	/// </summary>
	static void Choose(Options menu, params OptionsMenuAction.MenuChoice[] choices)
	{
		foreach (var choice in choices)
		{
			var button = Make<OptionsMenuAction>();
			button.menu = menu;
			button.state = choice;
			button.OnAction();
		}
	}

	[Fact]
	public void VideoChoicesWaitForApplyAndToggleButtonsShowTheirState()
	{
		NewGame();
		// Known starting video state; the finally block puts shared screen and quality settings
		// back for other tests.
		Screen.SetResolution(1024, 768, false);
		QualitySettings.SetQualityLevel(2);
		QualitySettings.antiAliasing = 0;
		QualitySettings.vSyncCount = 0;
		try
		{
			var options = Make<Options>();
			options.resolutionText = Make<TextMesh>();
			var full = new GameObject("Fullscreen");
			full.AddComponent<MeshRenderer>();
			var toggle = full.AddComponent<OptionsMenuAction>();
			toggle.menu = options;
			toggle.state = OptionsMenuAction.MenuChoice.FullscreenToggle;
			toggle.NormalTexture = new Texture2D(1, 1);
			toggle.DownTexture = new Texture2D(1, 1);
			toggle.visableTarget = new GameObject("Tick").transform;
			toggle.OnAction();
			// The toggle shows its pressed texture and its tick while fullscreen is chosen.
			Assert.Same(toggle.DownTexture, full.renderer.material.mainTexture);
			Assert.True(toggle.visableTarget.gameObject.activeSelf);
			Choose(options, OptionsMenuAction.MenuChoice.ResolutionRight, OptionsMenuAction.MenuChoice.ShadowsToggle);
			// Resolution right from 1024 x 768 shows 1280 x 720, but the screen keeps 1024 until
			// the choice is applied.
			Assert.Equal("1280 x 720", options.resolutionText.text);
			Assert.Equal(1024, Screen.width);
			// Cancel drops every pending choice: the text goes back and both toggles read off.
			Choose(options, OptionsMenuAction.MenuChoice.CancelVideo);
			Assert.Equal("1024 x 768", options.resolutionText.text);
			Assert.False(options.FullscreenToggle);
			Assert.False(options.ShadowsToggle);

			toggle.OnAction();
			Choose(options, OptionsMenuAction.MenuChoice.ResolutionLeft, OptionsMenuAction.MenuChoice.ShadowsToggle, OptionsMenuAction.MenuChoice.AALeft,
				OptionsMenuAction.MenuChoice.VsyncRight, OptionsMenuAction.MenuChoice.ApplyVideo);
			// After Apply: resolution left gives 800 wide, fullscreen is on, shadows take quality
			// from 2 to 3, one step left from no anti-aliasing gives 8, and one step right gives
			// vSync 1.
			Assert.Equal(800, Screen.width);
			Assert.True(Screen.fullScreen);
			Assert.Equal(3, QualitySettings.GetQualityLevel());
			Assert.Equal(8, QualitySettings.antiAliasing);
			Assert.Equal(1, QualitySettings.vSyncCount);
		}
		finally
		{
			Screen.SetResolution(1024, 768, false);
			QualitySettings.SetQualityLevel(3);
			QualitySettings.antiAliasing = 0;
			QualitySettings.vSyncCount = 0;
		}
	}

	[Fact]
	public void GameplayChoicesAreKeptAndClearingTheSaveEndsTheGame()
	{
		NewGame();
		SaveLoadData.currentSaveData.Difficulty = 1;
		SaveLoadData.SaveCurrentData();
		var options = Make<Options>();
		options.difficultyText = Make<TextMesh>();
		// From difficulty 1, one step left shows "Easy"; targets turn on, weather turns off, and
		// the soundtrack, invert-Y and mobile-control choices change the settings.
		Choose(options, OptionsMenuAction.MenuChoice.DifficultyLeft, OptionsMenuAction.MenuChoice.TargetsOnOff, OptionsMenuAction.MenuChoice.WeatherOnOff,
			OptionsMenuAction.MenuChoice.OriginalSoundtrack, OptionsMenuAction.MenuChoice.InvertY, OptionsMenuAction.MenuChoice.mobileControllsRight);
		Assert.Equal("Easy", options.difficultyText.text);
		Assert.True(options.TargetsToggle);
		Assert.False(options.WeatherToggle);
		// Back loads MainMenu and writes both files: the settings reread from disk and the
		// reloaded save hold every choice, with difficulty 0.
		Choose(options, OptionsMenuAction.MenuChoice.Back);
		Host.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		saveLoadSettings.DeserializeFunc();
		Assert.True(saveLoadSettings.currentSettingsData.OGSoundTrack);
		Assert.True(saveLoadSettings.currentSettingsData.invertYAxis);
		Assert.Equal(SettingsData.MobileControllType.Tilt, saveLoadSettings.currentSettingsData.mobileControllMode);
		SaveAccount save = Reloaded();
		Assert.Equal(0, save.Difficulty);
		Assert.True(save.Targets);

		options = Make<Options>();
		// A new options page reads weather as off, so that choice was kept.
		Assert.False(options.WeatherToggle);
		// ClearSave empties slot 0 and sends the player to the save menu.
		Choose(options, OptionsMenuAction.MenuChoice.OpenDeletionMenu, OptionsMenuAction.MenuChoice.ClearSave);
		Host.Frame();
		Assert.Equal("SaveMenu", Application.loadedLevelName);
		Assert.False(SaveLoadData.SlotStatus[0]);
	}

	[Fact]
	public void ControlsPageBindsAKeyAndVolumeBarsReachTheSettings()
	{
		NewGame();
		// The BindingTest object is made first because the key-binding button works with it.
		Make<BindingTest>();
		var options = Make<Options>();
		var label = Make<GUITextExp>();
		label.TextObject = Make<TextMesh>();
		var key = new GameObject("Key");
		key.AddComponent<MeshRenderer>();
		var bind = key.AddComponent<KeyBindButton>();
		bind.menu = options;
		// The y part is one more than UP's index in newkeyBindingsPrime, which the check below
		// reads.
		bind.ButtonID = new Vector2(0, 1 + (int)InputRequest.UP);
		bind.TextAttached = label;
		bind.DownTexture = new Texture2D(1, 1);
		Host.Frame();
		bind.OnAction();
		Assert.Same(bind.DownTexture, key.renderer.material.mainTexture);
		Host.Frame();
		Host.KeyDown(KeyCode.I);
		Host.Frames(3);
		Assert.Equal(KeyCode.I, saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.UP].keyIfKey);
		Assert.EndsWith("I", label.TextObject.text);
		// Restoring the defaults and applying them saves W back for UP, as the reread file shows.
		Choose(options, OptionsMenuAction.MenuChoice.defaultControlls, OptionsMenuAction.MenuChoice.AplyControls);
		saveLoadSettings.DeserializeFunc();
		Assert.Equal(KeyCode.W, saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.UP].keyIfKey);

		saveLoadSettings.currentSettingsData.volumeMusic = 0.5f;
		var volumes = Make<VolumeOptionsController>();
		var bar = Make<VolumeBarController>();
		bar.volumes = volumes;
		bar.volumeType = VolumeBarController.VolumeType.Music;
		bar.segments = new[] { new GameObject("1"), new GameObject("2"), new GameObject("3"), new GameObject("4") };
		Host.Frame();
		var up = Make<VolumeBarButton>();
		up.VolumeBarCont = bar;
		up.LeftRight = true;
		// Each press moves music volume by 0.1: 0.5 → 0.7, which lights the first three of four
		// segments.
		up.OnAction();
		up.OnAction();
		Host.Frame();
		Assert.Equal(0.7f, saveLoadSettings.currentSettingsData.volumeMusic, 3);
		Assert.True(bar.segments[2].activeSelf);
		Assert.False(bar.segments[3].activeSelf);
		up.LeftRight = false;
		// Seven presses would reach 0; the two extra leave it at 0, so the value does not go below
		// zero.
		for (int i = 0; i < 9; i++) up.OnAction();
		Host.Frame();
		Assert.Equal(0f, saveLoadSettings.currentSettingsData.volumeMusic);

		// A sound plays at effects times master volume, muted while the game is paused.
		volumes.MasterVolume = 0.5f;
		volumes.FXVolume = 0.8f;
		var sound = Make<AudioSource>();
		sound.gameObject.AddComponent<SetVolume>();
		DogfightController.GlobalSpeed = 0;
		Host.Frame();
		// 0.8 × 0.5 = 0.4; GlobalSpeed 0 mutes the sound, and it is set back to 1 because it is
		// static.
		Assert.Equal(0.4f, sound.volume, 3);
		Assert.True(sound.mute);
		DogfightController.GlobalSpeed = 1;
	}

	[Fact]
	public void OlderScenesMoveOnWithAClickAnywhere()
	{
		NewGame();
		NewsPaperScript.NewsPaperState = 1;
		NewsPaperScript.LastMission = false;
		var news = Make<NewsPaperScript>();
		news.TextObject = Make<TextMesh>();
		Host.Frame();
		// Newspaper state 1 shows the text "Newspaper 2"; any GUI click then queues DiaryNew.
		Assert.Equal("Newspaper 2", news.TextObject.text);
		Host.ClickGUIButton("");
		Host.Frame();
		Assert.Equal("DiaryNew", Loading.LoadingTarget);

		Make<LoadThisLevelOnClick>().Level = "TakeOff";
		Host.Frame();
		// The first frame goes to the Loading scene; only a click loads the level that was set.
		Assert.Equal("Loading", Application.loadedLevelName);
		Host.ClickGUIButton("");
		Host.Frame();
		Assert.Equal("TakeOff", Application.loadedLevelName);

		// The results screen records the mission on the pilot and saves him as it opens.
		CharRec.CreateNewPilot("Albert Ball", 1, 1, 1, 1);
		GlobalVars.PlayerSellected = 0;
		Diary.PilotsInMission = string.Empty;
		// Two kills in the first kill counter are credited to the selected pilot 0 and saved as
		// the results screen opens.
		ScoreCalc.PlayerKills01 = 2;
		ScoreCalc.PlayerKills02 = ScoreCalc.PlayerKills03 = ScoreCalc.PlayerKills04 = 0;
		Make<LvlEnd>();
		Host.Frame();
		Assert.Equal(2, Assert.Single(Reloaded().characters).Kills);
		// The thanks screen ignores clicks for half a second, then clears the slot.
		Make<Lvl50ThanksMenu>();
		Host.ClickGUIButton("");
		Host.Frame();
		// The first click falls before 30 frames have passed and does nothing; the second loads
		// SaveMenu and empties slot 0.
		Host.Frames(30);
		Host.ClickGUIButton("");
		Host.Frame();
		Assert.Equal("SaveMenu", Application.loadedLevelName);
		Assert.False(SaveLoadData.SlotStatus[0]);
	}

	[Fact]
	public void BriefingFliesItsMissionKindAndTheRevertButtonsPickTheSave()
	{
		NewGame();
		CharRec.CreateNewPilot("Albert Ball", 1, 1, 1, 1);
		SaveLoadData.currentSaveData.characters[0].Kills = 4;
		// Mission 2 strafes level 1: trucks first, then artillery trucks.
		SaveLoadData.currentSaveData.MissionUpto = 2;
		var brief = Make<MissionBriefing>();
		brief.killsText = Make<TextMesh>();
		brief.primaryTargetText = Make<TextMesh>();
		Host.Frame();
		Assert.Equal("4", brief.killsText.text);
		Assert.Equal("Strafe the enemy trucks.", brief.primaryTargetText.text);
		Assert.Equal(LevelLayoutData.EnemyTypes.TRUCK, ScoreCalcStrafing.PrimaryTarget);
		Assert.Equal(new[] { LevelLayoutData.EnemyTypes.TRUCK_ARTILLERY }, ScoreCalcStrafing.SecondryTargets);
		var go = Make<MissionBriefingAction>();
		go.menu = brief;
		go.OnAction();
		// Going on queues the strafing scene; Back queues DiaryNew.
		Assert.Equal("StrafeTest", Loading.LoadingTarget);
		go.state = MissionBriefingAction.MenuChoice.Back;
		go.OnAction();
		Assert.Equal("DiaryNew", Loading.LoadingTarget);

		SaveLoadData.currentSaveData.MissionUpto = 5;
		SaveLoadData.SaveCurrentData();
		// The backup holds mission 5 while the game moves on to 8; the default revert button
		// brings back 5.
		SaveLoadData.CreateBackup();
		SaveLoadData.currentSaveData.MissionUpto = 8;
		var revert = Make<RevertButtons>();
		revert.RevertSaveScript = Make<DeathRevertSaveHandle>();
		revert.OnAction();
		Assert.Equal(5, SaveLoadData.currentSaveData.MissionUpto);
		SaveLoadData.currentSaveData.MissionUpto = 10;
		revert.ButtonType = RevertButtons.ButtonTypes.Continue;
		// Continue instead saves the current mission 10 to disk and to the backup, whose date now
		// matches mission 10.
		revert.OnAction();
		Assert.Equal(10, Reloaded().MissionUpto);
		Assert.Equal(Translator.GetDate(10), SaveLoadData.GetBackupDate());

		// A lost training flight: retry flies it again, and skipping it goes on to the next.
		SaveLoadData.currentSaveData.TutorialsComplete = 1;
		var retry = Make<RetryTutorial>();
		retry.MenuTarg = Make<ZenraviaScenes>();
		// With one tutorial done, retry queues StrafeTest again; No queues Bombing and counts the
		// tutorial as done (1 → 2).
		retry.OnAction();
		Assert.Equal("StrafeTest", Loading.LoadingTarget);
		retry.saveMenuTask = RetryTutorial.SaveMenuTasks.No;
		retry.OnAction();
		Assert.Equal("Bombing", Loading.LoadingTarget);
		Assert.Equal(2, SaveLoadData.currentSaveData.TutorialsComplete);
	}

	[Fact]
	public void ScreenFittedTextAndSpritesFollowTheirSettings()
	{
		NewGame();
		var label = Make<GUITextExp>();
		label.TextObject = Make<TextMesh>();
		label.TextString = "one two three";
		label.TextWrap = true;
		// With a wrap size of 9 the text breaks after "two", and each line comes out with a
		// leading space and a trailing newline.
		label.TextWrapSize = 9;
		label.state = TextPosition.LowerRight;
		label.TextOffset = new Vector2(2, 3);
		Host.Frame();
		Assert.Equal(" one two\n three\n", label.TextObject.text);
		Assert.Equal(TextAnchor.LowerRight, label.TextObject.anchor);
		Assert.Equal(TextAlignment.Right, label.TextObject.alignment);
		// LowerRight sets both anchor and right alignment; the offset becomes the local position
		// with z 0.
		Assert.Equal(new Vector3(2, 3, 0), label.TextObject.transform.localPosition);

		var sprite = new GameObject("Sprite");
		sprite.AddComponent<MeshRenderer>();
		var scale = sprite.AddComponent<GUIScale>();
		scale.ScalePosition = false;
		scale.AutomaticScaling = false;
		var pressed = new Texture2D(4, 2);
		var swap = sprite.AddComponent<GUIScaleSwitchTextureBindingAction>();
		swap.newTexture = pressed;
		// While SettingKey is non-zero the swap does nothing and the scale's texture stays null;
		// with it zero, the renderer gets the pressed texture.
		BindingTest.SettingKey = new Vector2(0, 3);
		swap.OnAction();
		Assert.Null(scale.TextureIfUsed);
		BindingTest.SettingKey = Vector2.zero;
		swap.OnAction();
		Assert.Same(pressed, sprite.renderer.material.mainTexture);

		// Scaled through its own camera, in a scene with no main camera: x is the texture's ratio (2) times z.
		var fitted = new GameObject("Fitted");
		fitted.AddComponent<MeshRenderer>();
		var fit = fitted.AddComponent<GUIScale>();
		fit.ScalePosition = false;
		fit.TextureIfUsed = pressed;
		fit.SpecificCamIfNeeded = Make<Camera>();
		Host.Frame();
		// The 4 × 2 texture gives the ratio 2.
		Assert.Equal(2 * fitted.transform.localScale.z, fitted.transform.localScale.x, 5);
	}

	[Fact]
	public void DebugPanelSetsTheMissionAndShortcutsLoadScenesAndClearRecords()
	{
		NewGame();
		GlobalVars.DebugMode = true;
		var tools = Make<DebugTools>();
		tools.stringToEdit = "42";
		// "SW" stores the edited number as the mission; text that is not a number sets it to 0.
		Host.ClickGUIButton("SW");
		Host.Frame();
		Assert.Equal(42, SaveLoadData.currentSaveData.MissionUpto);
		tools.stringToEdit = "x";
		Host.ClickGUIButton("SW");
		Host.Frame();
		Assert.Equal(0, SaveLoadData.currentSaveData.MissionUpto);

		var achievements = Make<AchievementManager>();
		achievements.UnlockAchivement("Ace");
		PlayerPrefs.SetInt("Weather", 0);
		var shortcut = Make<CSshortcut>();
		shortcut.CutsceneLoading = CSshortcut.CutsceneLoadingItem.ClearAchivements;
		// ClearAchivements deletes only the achievements key; "Weather" survives until ClearExit.
		shortcut.OnAction();
		Assert.False(PlayerPrefs.HasKey("Achievements"));
		Assert.True(PlayerPrefs.HasKey("Weather"));
		shortcut.CutsceneLoading = CSshortcut.CutsceneLoadingItem.ClearExit;
		shortcut.OnAction();
		Assert.False(PlayerPrefs.HasKey("Weather"));
		shortcut.CutsceneLoading = CSshortcut.CutsceneLoadingItem.Intro;
		shortcut.OnAction();
		Host.Frame();
		// Intro loads the intro scene and marks the cutscene as started from the debug shortcut.
		Assert.Equal("DogfightIntro", Application.loadedLevelName);
		Assert.True(CSshortcut.DebugCutscene);
	}
}
