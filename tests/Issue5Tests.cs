/*
 * Builds each mobile menu in code, then drives it with frames and mouse clicks aimed through a
 * one-pixel-per-unit camera. The tests cover fades, history, music, save slots, options, pilot
 * making, the flight school, the tutorial, continue, language and briefing. NewScene resets the
 * statics and gives each test an empty save folder. The helpers build menus with hidden roots, the
 * manager that switches between them, and buttons whose release runs one action. Settle waits long
 * enough for any fade and menu change to finish before assertions.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The "Mobile Menu" scene's menus, built as the scene holds them and driven with frames and clicks.
/// </summary>
public class Issue5Tests
{
	/// <summary>
	/// Used by the click helpers to aim at world points; each NewScene replaces it.
	/// </summary>
	static Camera cam;

	/// <summary>A fresh machine (empty save folder, default settings, English, no save) and a camera.</summary>
	static void NewScene(string loadMenu)
	{
		Host.Reset();
		UnityEngine.Screen.width = 1024;
		// A 1024 by 768 screen with orthographicSize 384, half the height, makes one world unit
		// one pixel.
		UnityEngine.Screen.height = 768;
		Application.platform = RuntimePlatform.WindowsPlayer;
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
		Translator.LanguageState = CurrentLanguage.English;
		Translator.LoadIntoMemoryText();
		saveLoadSettings.SaveFolder = string.Empty;
		saveLoadSettings.currentSettingsData = new SettingsData();
		SaveLoadData.SetSaveFolder();
		SaveLoadData.currentSaveSlot = 0;
		// No save is loaded until a test calls NewSave or picks a slot.
		SaveLoadData.currentSaveData = null;
		GlobalVars.PlayerSellected = 0;
		GlobalVars.testingMobile = false;
		ZenraviaScenes.TutorialEngaged = false;
		MobileMenuManager.loadMenu = loadMenu;
		// One world unit a pixel: screen (512, 384) looks at the world origin.
		GameObject c = Obj("Main Camera", null, 0, 0, -10);
		c.tag = "MainCamera";
		cam = c.AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = 384;
	}

	static SaveAccount NewSave(int tutorialProgress, int missionUpto = 0, params string[] pilots)
	{
		SaveLoadData.currentSaveData = new SaveAccount { TutorialProgress = tutorialProgress, MissionUpto = missionUpto };
		foreach (string pilot in pilots)
			CharRec.CreateNewPilot(pilot, 1, 1, 1, 1);
		// The save is written at once, so later Saved() calls and menus read it back from disk.
		SaveLoadData.SaveCurrentData();
		return SaveLoadData.currentSaveData;
	}

	static SaveAccount Saved()
	{
		// The copy in memory is dropped first so FetchCurrentData must reload, which means
		// assertions check what was stored.
		SaveLoadData.currentSaveData = null;
		SaveLoadData.FetchCurrentData();
		return SaveLoadData.currentSaveData;
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static T Menu<T>(string name) where T : MobileMenuHandle
	{
		var h = Obj(name).AddComponent<T>();
		h.menuName = name;
		h.rootObject = Obj(name + " Root");
		// Roots start hidden, and the manager shows the menu it opens.
		h.rootObject.SetActive(false);
		return h;
	}

	static MobileMenuManager Manager(params MobileMenuHandle[] screens)
	{
		var m = Obj("Mobile Menu Manager").AddComponent<MobileMenuManager>();
		m.fadeRoot = Obj("Fade");
		m.fadeImage = m.fadeRoot.AddComponent<MeshRenderer>();
		m.fadeTime = 0.5f;
		m.menuHandlers.AddRange(screens);
		return m;
	}

	static T Button<T>(GameObject parent, float x, float y) where T : BaseAction { return Clickable<T>(Obj(typeof(T).Name, parent, x, y)); }

	/// <summary>Makes go a button on the "Input" layer whose release runs an action of type T.</summary>
	static T Clickable<T>(GameObject go) where T : BaseAction
	{
		go.layer = LayerMask.NameToLayer("Input");
		// The collider is 40 by 40 units, which is 40 pixels with NewScene's camera.
		go.AddComponent<BoxCollider>().size = new Vector3(40, 40, 1);
		go.AddComponent<InputReciver>();
		T action = go.AddComponent<T>();
		// Only release runs the action, so a click needs a frame down followed by a frame up.
		go.AddComponent<ButtonActionCaller>().onUpAction.Add(action);
		return action;
	}

	static SliderActionCaller Slider(GameObject parent, float y)
	{
		var bar = Obj("Bar", parent, 0, y);
		bar.layer = LayerMask.NameToLayer("Input");
		bar.AddComponent<BoxCollider>().size = new Vector3(200, 40, 1);
		bar.AddComponent<InputReciver>();
		var slider = bar.AddComponent<SliderActionCaller>();
		slider.sliderCamera = cam;
		// The ends sit 100 units either side, so a click at x sets the value to (x + 100) / 200.
		slider.startPoint = Obj("Start", bar, -100, y).transform;
		slider.endPoint = Obj("End", bar, 100, y).transform;
		return slider;
	}

	static void Click(Component button) { Click(button.transform.position); }

	static void Click(Vector3 point)
	{
		Host.MouseMove(cam.WorldToScreenPoint(point));
		Host.MouseDown(0);
		Host.Frame();
		Host.MouseUp(0);
		Host.Frame();
	}

	static void ClickAndSettle(Component button)
	{
		Click(button);
		Settle();
	}

	/// <summary>
	/// 300 frames are enough for fades and menu changes to finish.
	/// </summary>
	static void Settle() { Host.Frames(300); }

	static void Go(MobileMenuManager m, string menu)
	{
		m.ChangeMenu(menu);
		Settle();
	}

	static void Showing(MobileMenuHandle menu) { Assert.True(menu.rootObject.activeSelf); }

	static TextMesh Text(GameObject parent)
	{
		var text = Obj("Text", parent);
		text.AddComponent<MeshRenderer>();
		return text.AddComponent<TextMesh>();
	}

	static MobileYesNoCallBackAction Yes(GameObject panel, out MobileYesNoCallBack callBack)
	{
		var b = Button<MobileYesNoCallBackAction>(panel, 0, -300);
		b.callBackManager = callBack = panel.AddComponent<MobileYesNoCallBack>();
		b.isYesButton = true;
		return b;
	}

	static MobileMusicManager Music(params string[] tracks)
	{
		var music = Obj("Music");
		// The object is kept inactive while the tracks are listed and registered, so the manager
		// can find every clip when it wakes.
		music.SetActive(false);
		var manager = music.AddComponent<MobileMusicManager>();
		manager.audioSource = music.AddComponent<AudioSource>();
		manager.musicClipsLocation = "Music/";
		manager.musicClipsToLoad = tracks;
		foreach (string track in tracks)
			Host.Asset("Music/" + track, new AudioClip { name = track });
		music.SetActive(true);
		return manager;
	}

	// Job 1: menus, fades, background, music, history, back key, callback fade and scene change.
	[Fact]
	public void ManagerSwitchesMenusBehindAFadeWithTheirMusicAndGoesBack()
	{
		NewScene("Main Menu");
		var main = Menu<MobileMenuHandle>("Main Menu");
		main.backgroundImage = new Texture2D(1024, 576);
		main.remasteredMusicTracks = new[] { "Menu Theme" };
		var options = Menu<MobileMenuHandle>("Options");
		options.backgroundImage = new Texture2D(512, 512);
		options.backgroundImageSize = new Vector2(512, 512);
		var m = Manager(main, options);
		var background = Obj("Background");
		m.backgroundImageRenderer = background.AddComponent<MeshRenderer>();
		m.backgroundScaler = background.AddComponent<ScaleUsingCamera>();
		MobileMusicManager music = Music("Menu Theme", "March");
		var back = Button<MobileChangeToRecentMenuAction>(options.rootObject, 0, 0);
		back.isMobileBackButton = true;
		back.mainMenuName = "Main Menu";
		back.flightSchoolMenuName = "Flight School";
		var play = Button<MobileMenuChangeSceneAction>(main.rootObject, 100, 0);
		play.menuManger = m;
		play.newSceneName = "OptionsMenu";
		Button<PlayMobileMusicAction>(main.rootObject, 0, 100).musicTrackName = "March";
		var stop = Button<MobileStopMusicAction>(main.rootObject, 100, 100);
		var demo = Button<PlayMusicDemo>(main.rootObject, 200, 100);
		demo.SoundPlayingScript = Obj("Demo").AddComponent<MusicPlaying>();
		demo.SoundPlayingScript.gameObject.AddComponent<AudioSource>();
		demo.SoundToPlay = new AudioClip();

		// The menu named in loadMenu opens with no fade left showing, its background, and its
		// first track at volume 1.
		Settle();
		Showing(main);
		Assert.Same(main.backgroundImage, m.backgroundImageRenderer.material.mainTexture);
		Assert.False(m.fadeRoot.activeSelf);
		Assert.Equal("Menu Theme", music.audioSource.clip.name);
		Assert.Equal(1f, music.audioSource.volume);
		// (0, 100) is the play-music button.
		Click(new Vector3(0, 100, 0));
		Settle();
		Assert.Equal("March", music.audioSource.clip.name);
		ClickAndSettle(stop);
		Assert.Equal(0f, music.audioSource.volume);
		Click(demo);
		// A click alone makes the demo play its clip through MusicPlaying's AudioSource.
		Assert.Same(demo.SoundToPlay, demo.SoundPlayingScript.audio.clip);

		// ChangeMenu returns true when a change starts. A second call while that fade runs is
		// refused with false.
		Assert.True(m.ChangeMenu("Options"));
		Assert.False(m.ChangeMenu("Main Menu"));
		// Ten frames in, the fade is up and the old menu still shows. After Settle, Options has
		// replaced it and passed its background size to the scaler.
		Host.Frames(10);
		Assert.True(m.fadeRoot.activeSelf);
		Showing(main);
		Settle();
		Assert.False(main.rootObject.activeSelf);
		Showing(options);
		Assert.Equal(options.backgroundImageSize, m.backgroundScaler.originalTextureSize);
		Assert.Equal(new[] { "Main Menu", "Options" }, m.menuHistory);

		// Escape goes through the back button to the main menu, whose track starts again at full
		// volume even though it was stopped earlier.
		Host.KeyDown(KeyCode.Escape);
		Host.Frame();
		Host.KeyUp(KeyCode.Escape);
		Settle();
		Showing(main);
		Assert.Equal(new[] { "Options", "Main Menu" }, m.menuHistory);
		Assert.Equal("Menu Theme", music.audioSource.clip.name);
		Assert.Equal(1f, music.audioSource.volume);

		Click(play);
		// The scene change waits for the fade, so no level is loaded right after the click.
		Assert.Equal("", Application.loadedLevelName);
		Settle();
		Assert.Equal("OptionsMenu", Application.loadedLevelName);
	}

	// Job 2: the save slots.
	[Fact]
	public void SaveSlotsStartLoadAndDeleteGames()
	{
		NewScene("Save Slots");
		// Slot 1 gets a save at mission 6; slot 0 stays empty and no save is left current.
		SaveLoadData.currentSaveSlot = 1;
		NewSave(-1, 6);
		SaveLoadData.currentSaveSlot = 0;
		SaveLoadData.currentSaveData = null;
		var saves = Menu<SaveManagerHandle>("Save Slots");
		var school = Menu<MobileMenuHandle>("Flight School");
		var m = Manager(saves, school);
		saves.menuManager = m;
		saves.easyHashTag = "#Easy";
		saves.mediumHashTag = "#Medium";
		saves.hardHashTag = "#Hard";
		saves.mainViewRoot = Obj("Main View", saves.rootObject);
		saves.saveSlotListRoot = Obj("Slots", saves.mainViewRoot, 0, 200).transform;
		var row = Obj("Save Slot");
		row.SetActive(false);
		var item = row.AddComponent<SaveSlotItem>();
		item.slotNameText = Text(row);
		Button<MobileSetlectSaveSlotAction>(row, 0, 0).thisSlotItem = item;
		var delete = Button<MobileDeleteSaveSlotAction>(row, 250, 0);
		delete.thisSlotItem = item;
		item.deleteButton = delete.gameObject;
		saves.saveSlotItemPrefab = Scene.MakePrefab(row);
		row.SetActive(true);
		var deleteYes = Yes(saves.confirmDeleteRoot = Obj("Confirm Delete", saves.rootObject), out saves.deleteYesNoCallBack);
		var newGameYes = Yes(saves.newGameRoot = Obj("New Game", saves.rootObject), out saves.newGameYesNoCallBack);
		saves.difficultyText = Text(saves.newGameRoot);
		saves.harderCallback = Button<DelegateCallerAction>(saves.newGameRoot, 100, 0);
		saves.targetsEnabledTick = Obj("Tick", saves.newGameRoot);
		var targets = Button<SetEnabledAction>(saves.newGameRoot, 200, 0);
		targets.target = saves.targetsEnabledTick;
		targets.toggleEnabled = true;
		// Reads the rows in listing order under saveSlotListRoot.
		Func<SaveSlotItem[]> rows = () => saves.saveSlotListRoot.Cast<Transform>().Select(t => t.GetComponent<SaveSlotItem>()).ToArray();

		Settle();
		// Only the occupied slot shows its save's label and a delete button.
		Assert.Equal(new[] { "New game", "19 March 1917", "New game" }, rows().Select(r => r.slotNameText.text));
		Assert.Equal(new[] { false, true, false }, rows().Select(r => r.deleteButton.activeSelf));
		// A row's children are, in creation order, its Text, then the select button, then the
		// delete button, so child 1 is select.
		Click(rows()[0].transform.GetChild(1));
		Assert.True(saves.newGameRoot.activeSelf);
		Assert.Equal("Medium", saves.difficultyText.text);
		// The harder callback raises Medium to Hard, and the targets button toggles its tick.
		Click(saves.harderCallback);
		Click(targets);
		Assert.Equal("Hard", saves.difficultyText.text);
		// Yes starts a game in slot 0 and opens Flight School. The save stores Difficulty 2,
		// Targets on and TutorialProgress 0.
		ClickAndSettle(newGameYes);
		Showing(school);
		Assert.Equal(2, Saved().Difficulty);
		Assert.True(Saved().Targets);
		Assert.Equal(0, Saved().TutorialProgress);

		Go(m, "Save Slots");
		// After the delete is confirmed, slot 0 shows its new save's label, slot 1 goes back to
		// "New game" and SlotStatus[1] is false.
		Click(rows()[1].deleteButton.transform);
		Click(deleteYes);
		Host.Frame();
		Assert.Equal(new[] { "1 March 1917", "New game", "New game" }, rows().Select(r => r.slotNameText.text));
		Assert.False(SaveLoadData.SlotStatus[1]);

		SaveLoadData.currentSaveData = null;
		// Picking an occupied slot loads it at once and sets the first-load flag to 1 before the
		// menu moves to Flight School.
		Click(rows()[0].transform.GetChild(1));
		Assert.Equal(2, SaveLoadData.currentSaveData.Difficulty);
		Assert.Equal(1, PlayerPrefs.GetInt(MobileTutorialFirstLoadFlag.playerPrefString));
		Settle();
		Showing(school);
	}

	// Job 3: the options screen.
	[Fact]
	public void OptionsShowTheSaveAndSettingsAndSaveThemBack()
	{
		NewScene("Options");
		NewSave(-1);
		var options = Menu<OptionsMenuHandle>("Options");
		var other = Menu<MobileMenuHandle>("Main Menu");
		var m = Manager(options, other);
		options.menuManager = m;
		options.optionsMainTab = Obj("Main Tab", options.rootObject);
		options.optionsExtraTab = Obj("Extra Tab", options.rootObject);
		options.optionsExtraTiltTab = Obj("Tilt Tab", options.rootObject);
		options.optionsExtraTab.SetActive(false);
		options.optionsExtraTiltTab.SetActive(false);
		options.difficultySelection = options.optionsMainTab.AddComponent<MultiButtonSelectManager>();
		var hard = Button<MultiButonSelectAction>(options.optionsMainTab, 0, 100);
		hard.selectManager = options.difficultySelection;
		hard.thisIndex = 2;
		options.musicToggleAction = Button<ToggleButtonAction>(options.optionsMainTab, 0, 0);
		options.sfxToggleAction = Button<ToggleButtonAction>(options.optionsMainTab, 100, 0);
		options.targetsToggleAction = Button<ToggleButtonAction>(options.optionsMainTab, 200, 0);
		var extraTab = Button<ToggleMobilePauseMenu>(options.optionsMainTab, 300, 0);
		extraTab.optionsMenuHandleReff = options;
		extraTab.optionsEnum = OptionsMenuHandle.SwitchMobileMenuOptions.sub;
		var mode = Button<ToggleControllMode>(options.optionsExtraTab, 0, -100);
		mode.controllText = Text(options.optionsExtraTab);

		Settle();
		// The music toggle starts on, as the default settings give.
		Assert.True(options.musicToggleAction.GetToggle());
		Click(options.musicToggleAction);
		Click(options.sfxToggleAction);
		// After DeserializeFunc both volumes read 0, so the toggles have already stored them.
		saveLoadSettings.DeserializeFunc();
		Assert.Equal(0f, saveLoadSettings.currentSettingsData.volumeMusic);
		Assert.Equal(0f, saveLoadSettings.currentSettingsData.volumeSFX);
		Click(hard);
		Click(options.targetsToggleAction);
		// The sub option hides the main tab. The mode button's text then turns from touch controls
		// to tilt controls.
		Click(extraTab);
		Assert.False(options.optionsMainTab.activeSelf);
		Assert.Equal("Touch controls", mode.controllText.text);
		Click(mode);
		Assert.Equal("Tilt controls", mode.controllText.text);
		// Leaving for Main Menu leaves the chosen difficulty and targets in the save, and the
		// control mode and muted music in the settings.
		Go(m, "Main Menu");
		Assert.Equal(2, Saved().Difficulty);
		Assert.True(Saved().Targets);
		saveLoadSettings.DeserializeFunc();
		Assert.Equal(SettingsData.MobileControllType.Tilt, saveLoadSettings.currentSettingsData.mobileControllMode);
		Assert.Equal(0f, saveLoadSettings.currentSettingsData.volumeMusic);
	}

	// The volume bars store the 0 to 1 the volume readers take.
	[Fact]
	public void VolumeBarSetsTheMusicVolumeTheMusicPlayerUses()
	{
		NewScene("Options");
		var slider = Slider(null, 0);
		var volume = slider.gameObject.AddComponent<SetVolumeSliderAction>();
		volume.slider = slider;
		volume.barType = SetVolumeSliderAction.SoundBarType.BACKGROUND;
		slider.onSliderChanged.Add(volume);
		MobileMusicManager music = Music("March");

		// The bar runs from -100 to 100, so a press at x 20 gives (20 + 100) / 200 = 0.6.
		Host.MouseMove(cam.WorldToScreenPoint(new Vector3(20, 0, 0)));
		Host.MouseDown(0);
		Host.Frame();
		Assert.Equal(0.6f, saveLoadSettings.currentSettingsData.volumeMusic, 3);
		music.StartMusicTrack("March");
		Settle();
		Assert.Equal(0.6f, music.audioSource.volume, 3);
	}

	// Job 4: adding a pilot with a typed name and four skill bars sharing their points.
	[Fact]
	public void AddPilotMakesAPilotFromTheTypedNameAndSkillPoints()
	{
		NewScene("Add Pilot");
		NewSave(-1);
		var add = Menu<AddPilotHandle>("Add Pilot");
		var school = Menu<FlightSchoolHandle>("Flight School");
		var m = Manager(add, school);
		m.mobileTesting = true;
		school.mobileMenuManager = m;
		add.menuManager = m;
		// 12 points are shared by four bars of up to 8 each. The 8 shown free at the start means
		// each bar begins with 1 point.
		add.skillPoints = 12;
		add.nameInput = Obj("Name", add.rootObject).AddComponent<PilotNameInput>();
		add.nameInput.TextObject = Text(add.nameInput.gameObject);
		var typeName = Button<TextEntButton>(add.rootObject, 0, 300);
		typeName.NameScript = add.nameInput;
		add.freePointsText = Text(add.rootObject);
		add.doneCallBack = Button<DelegateCallerAction>(add.rootObject, 0, -300);
		add.skillSliders = new AssignSkillSliderBarAction[4];
		for (int i = 0; i < 4; i++)
		{
			var slider = Slider(add.rootObject, 100 - 60 * i);
			var bar = add.skillSliders[i] = slider.gameObject.AddComponent<AssignSkillSliderBarAction>();
			bar.slider = slider;
			bar.mobileMainMenu = add;
			bar.sliderIndex = i;
			bar.maxNumberOfPoints = 8;
			slider.onSliderChanged.Add(bar);
		}

		Settle();
		Assert.Equal("8", add.freePointsText.text);
		Click(typeName);
		// The typed name is kept without the trailing "|" character.
		Host.Type("Red Baron|");
		Host.Frame();
		Assert.Equal("Red Baron", add.nameInput.TextObject.text);
		// Bar 0 is at y 100. x 50 gives 0.75 of 8, which is 6 points, 5 above its start, leaving 3
		// free.
		Click(new Vector3(50, 100, 0));
		Assert.Equal("3", add.freePointsText.text);
		// Bar 3 is at y 100 − 180 = −80. x 100 asks for 8, but only 3 are free, so it gets 1 + 3 =
		// 4 and 0 are left.
		Click(new Vector3(100, -80, 0));
		Assert.Equal(4, add.skillSliders[3].currentNumberOfPoints);
		Assert.Equal("0", add.freePointsText.text);
		ClickAndSettle(add.doneCallBack);
		Showing(school);
		PilotRecord pilot = Saved().characters.Single();
		Assert.Equal("Red Baron", pilot.Name);
		Assert.Equal(new[] { 6, 1, 1, 4 }, new[] { pilot.FlyingSkill, pilot.MechSkill, pilot.StaminaSkill, pilot.ShootingSkill });
	}

	// Job 4: the pilot list and what a tap on a pilot does under each selected mode.
	[Fact]
	public void FlightSchoolDeletesViewsJoinsAndTrainsTheTappedPilot()
	{
		NewScene("Flight School");
		// Three pilots are created, the second is given Wings, and the save is written again.
		NewSave(-1, 0, "Alan", "Bert", "Carl").characters[1].Wings = true;
		SaveLoadData.SaveCurrentData();
		var school = Menu<FlightSchoolHandle>("Flight School");
		var main = Menu<MobileMenuHandle>("Main Menu");
		var view = Menu<MobileMenuHandle>("View Pilot");
		var m = Manager(school, main, view);
		school.mobileMenuManager = m;
		school.mainMenu = "Main Menu";
		school.viewPilot = "View Pilot";
		var list = school.pilotManager = school.rootObject.AddComponent<PilotListManager>();
		list.flightSchoolHandle = school;
		list.pilotListRoot = Obj("Pilots", school.rootObject).transform;
		list.pilotBoardTopRight = Obj("Top Right", school.rootObject, 200, 200).transform;
		list.pilotBoardBottomLeft = Obj("Bottom Left", school.rootObject, -200, -100).transform;
		var prefab = Obj("Pilot Button");
		prefab.SetActive(false);
		var pilotButton = Clickable<PilotButtonAction>(prefab);
		pilotButton.colliderArea = prefab.GetComponent<BoxCollider>();
		pilotButton.pilotNameMesh = Text(prefab);
		list.pilotButtonPrefab = Scene.MakePrefab(prefab);
		prefab.SetActive(true);
		var selecters = new MobileButtonSelectedAction[4];
		for (int i = 0; i < 4; i++)
			selecters[i] = Button<MobileButtonSelectedAction>(school.rootObject, 100 * i - 150, -250);
		school.deletePilotSelecter = selecters[0];
		school.viewPilotSelecter = selecters[1];
		school.beginTrainingSelecter = selecters[2];
		school.joinSquadrenSelecter = selecters[3];
		Func<string[]> names = () => list.pilotListRoot.Cast<Transform>().Select(t => t.GetComponent<PilotButtonAction>().pilotNameMesh.text).ToArray();
		// Rows are 50 units tall, counted down from the board's top at 200, so row i is hit at its
		// middle, y 175 for the first.
		Action<int> tapPilot = i => Click(new Vector3(0, 200 - 50 * i - 25, 0));

		Settle();
		Assert.Equal(new[] { "Alan", "Bert", "Carl" }, names());
		Click(selecters[0]);
		// In delete mode, tapping the first pilot removes it, leaving two.
		tapPilot(0);
		Assert.Equal(new[] { "Bert", "Carl" }, names());
		Click(selecters[1]);
		// In view mode, tapping row 1 selects pilot index 1 and opens View Pilot.
		tapPilot(1);
		Settle();
		Assert.Equal(1, GlobalVars.PlayerSellected);
		Showing(view);
		Go(m, "Flight School");
		Click(selecters[3]);
		// In join mode the pilot in row 1, who has no Wings, leaves the menu unchanged. Row 0, the
		// pilot with Wings, joins, which opens Main Menu and fills the roster.
		tapPilot(1);
		Settle();
		Showing(school);
		tapPilot(0);
		Settle();
		Showing(main);
		Assert.Equal(0, GlobalVars.PlayerSellected);
		Assert.NotEmpty(SaveLoadData.currentSaveData.Roster);
		Go(m, "Flight School");
		Click(selecters[2]);
		// Training on row 1 goes through Loading to the mobile dogfight with the tutorial mission
		// flag set, and leaves the saved pilots and TutorialsComplete unchanged.
		tapPilot(1);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("DogfightPrefabTestMobile", Loading.LoadingTarget);
		Assert.True(DogfightController.TutorialMission);
		Assert.Equal(new[] { "Bert", "Carl" }, Saved().characters.Select(c => c.Name));
		Assert.Equal(0, Saved().TutorialsComplete);
	}

	// Job 5: the menu tutorial.
	[Fact]
	public void MenuTutorialShowsTheSavedStageAndMovesOnWhenDone()
	{
		NewScene("Flight School");
		// TutorialProgress 0 makes the first stage current.
		NewSave(0, 0, "Alan");
		var school = Menu<FlightSchoolHandle>("Flight School");
		var m = Manager(school);
		school.mobileMenuManager = m;
		m.tutorialRoot = Obj("Tutorial");
		var tutorial = m.tutorialManager = m.tutorialRoot.AddComponent<MobileMenuTutorialManager>();
		tutorial.tutorialTextMesh = Text(m.tutorialRoot);
		tutorial.continueHideObjects = Obj("Continue", m.tutorialRoot);
		tutorial.continueCallBack = Button<DelegateCallerAction>(tutorial.continueHideObjects, 0, -200);
		tutorial.zenraviaHideObjects = Obj("Zenravia", m.tutorialRoot);
		var fade = tutorial.mainFadeManager = Obj("Fade", m.tutorialRoot).AddComponent<ObjectFadeManager>();
		fade.fadeRenderer = Obj("Cover", fade.gameObject).AddComponent<MeshRenderer>();
		var arrow = tutorial.arrowManager = Obj("Arrow", m.tutorialRoot).AddComponent<MobileArrowBounce>();
		arrow.arrowRenderer = arrow.gameObject.AddComponent<MeshRenderer>();
		var hidden = Obj("Join Button", school.rootObject);
		var trainButton = Obj("Train Button", school.rootObject, 100, 100);
		tutorial.tutorialSteps = new[] {
			new TutorialItem { stageIndex = 0, requiredMenuPage = "Flight School", text = "#TutClickTraining", arrowLocation = trainButton.transform, objectsToHide = new[] { hidden } },
			new TutorialItem { stageIndex = 1, requiredMenuPage = "Flight School", text = "#TutJoin", shouldStageFade = false, finalStage = true } };
		var stageDone = Button<MobiletutorialStageCompleateAction>(school.rootObject, -100, -100);
		var nextStage = Button<ShowTutorialStageAction>(school.rootObject, -200, -100);
		nextStage.currentMenuPage = "Flight School";
		var hideArrow = Button<HideBounceArrowAction>(school.rootObject, -300, -100);

		Host.Frame();
		// Nothing shows on the first frame; the stage text appears only after the page has
		// finished opening.
		Assert.Equal("", tutorial.tutorialTextMesh.text);
		Settle();
		Assert.Equal("Tap Training to fly a training flight.", tutorial.tutorialTextMesh.text);
		// Stage 0 puts the arrow on its button and hides its listed objects.
		Assert.Equal(trainButton.transform.position, arrow.transform.position);
		Assert.False(hidden.activeSelf);
		Click(tutorial.continueCallBack);
		Assert.False(tutorial.continueHideObjects.activeSelf);
		Click(hideArrow);
		// Completing the stage after hiding the arrow leaves the arrow's alpha at 0, brings the
		// hidden objects back and hides the Zenravia objects.
		ClickAndSettle(stageDone);
		Assert.Equal(0f, arrow.arrowRenderer.material.color.a);
		Assert.True(hidden.activeSelf);
		Assert.False(tutorial.zenraviaHideObjects.activeSelf);

		Click(nextStage);
		Assert.Equal("Tap Join to join the squadron.", tutorial.tutorialTextMesh.text);
		// Completing the final stage sets progress to -1 and adds a pilot to the save.
		Click(stageDone);
		Assert.Equal(-1, Saved().TutorialProgress);
		Assert.Equal("Waldo P Barnstormer", Saved().characters.Last().Name);
	}

	// On the first menu after launch the tutorial goes back to the last safe stage at or before
	// the one shown last, found by its stage number wherever it is listed.
	[Fact]
	public void FirstLoadRollsBackToTheLastSafeStageByItsNumber()
	{
		NewScene("Flight School");
		NewSave(3, 0, "Alan");
		// Sets the first-load flag, as picking a slot does.
		PlayerPrefs.SetInt(MobileTutorialFirstLoadFlag.playerPrefString, 1);
		var tutorial = Obj("Tutorial").AddComponent<MobileMenuTutorialManager>();
		tutorial.tutorialTextMesh = Text(tutorial.gameObject);
		Func<int, string, TutorialItem> stage = (n, text) => new TutorialItem { stageIndex = n, requiredMenuPage = "Flight School", text = text, isSafeRollBackPoint = n > 0 };
		// The list is out of order: positions 0 to 3 hold stages 0, 2, 1 and 3, and every stage
		// above 0 is a safe point.
		tutorial.tutorialSteps = new[] { stage(0, "#TutClickTraining"), stage(2, "#TutJoin"), stage(1, "#TouchContr"), stage(3, "#TiltContr") };
		tutorial.ShowTutorialBasedOnSaveData("Flight School");
		// With progress 3 the text shown is stage 2's, found at position 1, and the saved progress
		// stays at 3.
		Assert.Equal("Tap Join to join the squadron.", tutorial.tutorialTextMesh.text);
		Assert.Equal(3, SaveLoadData.currentSaveData.TutorialProgress);
	}

	// Job 6: the main menu's continue goes to the top ten, the newspaper or the roster.
	[Fact]
	public void MainMenuContinuesToTheTopTenNewspaperOrRoster()
	{
		NewScene("Main Menu");
		NewSave(-1, 3, "Alan");
		var main = Menu<MainMenuHandle>("Main Menu");
		var topTen = Menu<Top10Handle>("Top Ten");
		var news = Menu<NewspaperMenuHandle>("Newspaper");
		var roster = Menu<MobileMenuHandle>("Roster");
		var m = Manager(main, topTen, news, roster);
		main.menuManager = m;
		main.topTenHandle = topTen;
		main.newspaperHandle = news;
		news.newspaperNumbers = new[] { new NewspaperMenuHandle.NewspaperNumbers { missionNumber = 5 } };
		main.topTenName = "Top Ten";
		main.newspaperName = "Newspaper";
		main.rosterMenuName = "Roster";
		main.continueGameButton = Obj("Continue", main.rootObject);
		main.buttonFunctionCaller = Clickable<DelegateCallerAction>(main.continueGameButton);

		// MissionUpto 3 leads to the roster, 5 (the newspaper's listed mission) to the newspaper,
		// and 10 to the top ten.
		foreach (var next in new[] { Tuple.Create(3, roster), Tuple.Create(5, (MobileMenuHandle)news), Tuple.Create(10, (MobileMenuHandle)topTen) })
		{
			SaveLoadData.currentSaveData.MissionUpto = next.Item1;
			Go(m, "Main Menu");
			Assert.True(main.continueGameButton.activeSelf);
			Click(main.buttonFunctionCaller);
			Settle();
			Assert.True(next.Item2.rootObject.activeSelf);
		}
		// A TutorialProgress of 2 hides the continue button.
		SaveLoadData.currentSaveData.TutorialProgress = 2;
		Go(m, "Main Menu");
		Assert.False(main.continueGameButton.activeSelf);
	}

	// Job 6: the language page, a pop-up and the wings button.
	[Fact]
	public void LanguagePageSpacesItsButtonsAndSetsTheLanguage()
	{
		NewScene("Language");
		GlobalVars.isAndroidConsole = false;
		var language = Menu<LanguageSelectionHandle>("Language");
		var m = Manager(language);
		var spacing = Obj("Buttons", language.rootObject).AddComponent<LanguageButtonSpacing>();
		var french = Button<MobileChooseLanguageAction>(language.rootObject, 50, 0);
		french.language = CurrentLanguage.French;
		spacing.chinaButton = Obj("Chinese", language.rootObject, 80, 0);
		spacing.buttons = new[] { Obj("English", language.rootObject, -300, 0).transform, french.transform, spacing.chinaButton.transform, Obj("German", language.rootObject, 300, 0).transform };
		var popUp = Button<ShowMainMenuPopUp>(language.rootObject, 0, -200);
		popUp.popupRoot = Obj("Pop Up", language.rootObject);
		popUp.popupRoot.SetActive(false);
		popUp.translatorTitle = "#Yes";
		popUp.titleText = Text(popUp.popupRoot);
		var wings = Button<WingsChangeSceneAction>(language.rootObject, 0, -300);
		wings.sceneName = "Bustplane";

		Settle();
		Assert.False(spacing.chinaButton.activeSelf);
		// With the Chinese button hidden, the three remaining buttons are spaced with French in
		// the middle at x 0.
		Assert.Equal(0f, french.transform.position.x, 3);
		Click(popUp);
		Assert.True(popUp.popupRoot.activeSelf);
		Assert.Equal("Yes", popUp.titleText.text);
		Click(french);
		// Choosing French stores "Fra" in the settings and switches the translator.
		Assert.Equal("Fra", saveLoadSettings.currentSettingsData.language);
		Assert.Equal(CurrentLanguage.French, Translator.LanguageState);
		Click(wings);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Bustplane", Loading.LoadingTarget);
	}

	// Job 6: the briefing of the mission the save is up to, then take-off flies it.
	[Fact]
	public void BriefingShowsTheMissionAndTakeOffFliesIt()
	{
		// NewScene leaves the language English, so the expected labels below are the English ones.
		NewScene("Briefing");
		PilotRecord pilot = NewSave(-1, 4, "Alan").characters[0];
		// The first pilot gets 4 missions and 7 kills, and the save is written again.
		pilot.Missions = 4;
		pilot.Kills = 7;
		SaveLoadData.SaveCurrentData();
		var brief = Menu<MissionBrifingHandle>("Briefing");
		var takeOff = Menu<TakeOffHandle>("Take Off");
		var m = Manager(brief, takeOff);
		var r = brief.rootObject;
		brief.dateText = Text(r);
		brief.missionsText = Text(r);
		brief.killsText = Text(r);
		brief.flightGroupText = Text(r);
		brief.secondaryTargetsText = Text(r);
		brief.flightGroupRoot = Obj("Flight Group", r);
		brief.secondaryTargetsRoot = Obj("Secondary Targets", r);
		brief.AvoidTextParent = Obj("Avoid", r);
		var fly = Button<MobileTakeStartTakeOffAction>(takeOff.rootObject, 0, 0);
		// Changing MissionUpto, going to Take Off and coming back makes the briefing show the new
		// mission.
		Action<int> brief2 = mission => { SaveLoadData.currentSaveData.MissionUpto = mission; m.ChangeMenu("Take Off"); Settle(); m.ChangeMenu("Briefing"); Settle(); };

		Settle();
		// Mission 4 shows the pilot's counts and a train as the secondary target. The flight group
		// panel is hidden and the avoid text is shown.
		Assert.Equal(new[] { "13 March 1917", "4", "7", "Train" }, new[] { brief.dateText.text, brief.missionsText.text, brief.killsText.text, brief.secondaryTargetsText.text });
		Assert.True(brief.secondaryTargetsRoot.activeSelf);
		Assert.False(brief.flightGroupRoot.activeSelf);
		Assert.True(brief.AvoidTextParent.activeSelf);
		Assert.Equal(new[] { BombingEnemyTypes.TRAIN }, ScoreCalcBombing.secondaryObjectives);
		brief2(4);
		// After leaving the briefing, the in-play objectives text also holds the secondary target.
		Assert.Equal("Train", ShowCurrentObjectives.SecondaryObjectives);

		// A roster is created so that mission 0 has a flight group to list.
		SquadronRec.CreateNewRoster();
		brief2(0);
		// Counts the newline characters in the flight group text: 3.
		Assert.Equal(3, brief.flightGroupText.text.Split('\n').Length - 1);
		Assert.True(brief.flightGroupRoot.activeSelf);
		Assert.False(brief.secondaryTargetsRoot.activeSelf);
		Assert.False(brief.AvoidTextParent.activeSelf);

		brief2(2);
		// Mission 2 sets the strafing primary and secondary targets.
		Assert.Equal(LevelLayoutData.EnemyTypes.TRUCK, ScoreCalcStrafing.PrimaryTarget);
		Assert.Equal(new[] { LevelLayoutData.EnemyTypes.TRUCK_ARTILLERY }, ScoreCalcStrafing.SecondryTargets);
		Go(m, "Take Off");
		Click(fly);
		// Take-off then loads the strafing level chosen by the briefing.
		Assert.Equal("StrafeTest", Loading.LoadingTarget);
	}
}
