/*
 * Xunit tests that drive the game's after-mission flow: briefing, scoring, flight log, the
 * commander's page, medals, casualties, funerals, the diary, the top ten, newspapers and save
 * reverts. Each test first calls Start, which gives a fresh save folder and clears the static
 * state that all these classes share. The test then sets up the mission tallies directly through
 * the static scoring classes. It wires up handles built by Menu, FlightLog and Text and registers
 * them with a MobileMenuManager from Menus. Finally it presses continue actions and reads the menu
 * now shown, with Shown, to check the route.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Issue6Tests
{
	/// <summary>A save with one pilot of the given kills, wingmen as asked, mission in hand; all after-mission state cleared.</summary>
	internal static PilotRecord Start(int missionUpto = 0, int wingmen = 0, int kills = 0)
	{
		// Host.Reset must come first, because everything below writes statics that an earlier test
		// may have left set.
		Host.Reset();
		// Each call gets a new GUID folder under the temp path, so saves and backups from one test
		// never show up in another. SetSaveFolder reads this path, so the path must be set before
		// that call.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "issue6-" + Guid.NewGuid());
		SaveLoadData.SetSaveFolder();
		SaveLoadData.currentSaveSlot = 0;
		saveLoadSettings.currentSettingsData = new SettingsData();
		// TutorialsComplete starts high. Only the tests that set it lower, to 2 or 0, and set
		// TutorialEngaged go through the training path.
		SaveLoadData.currentSaveData = new SaveAccount { MissionUpto = missionUpto, TutorialsComplete = 999 };
		var pilot = new PilotRecord { Name = "Waldo", Kills = kills, Wings = true };
		SaveLoadData.currentSaveData.characters.Add(pilot);
		// Wingmen are named W0, W1 and so on, so roster index i holds "W" + i. Tests pass these
		// indices to Dogfight and to the ally calls.
		for (int i = 0; i < wingmen; i++) SaveLoadData.currentSaveData.Roster.Add(new WingmanRecord { Name = "W" + i });
		// PlayerSellected 0 points at the single pilot just added to characters.
		GlobalVars.PlayerSellected = 0;
		// The table is cleared and then reloaded in English, so that the string asserts compare
		// against English text.
		Translator.myHashtable.Clear();
		Translator.LanguageState = CurrentLanguage.English;
		Translator.LoadIntoMemoryText();
		CasualtiesStatics.WipeSlate();
		MedalGet.MedalGotType = 0;
		ZenraviaScenes.TutorialEngaged = false;
		ZenraviaScenes.ZenraviaState = 0;
		// By default a test's mission is won and flown to the end. A test that wants otherwise
		// changes these flags after Start.
		ScoreCalc.levelWon = LvlEnd.DogfightWon = true;
		ScoreCalc.Ditched = ScoreCalc.ShotDown = false;
		return pilot;
	}

	/// <summary>A dogfight just flown with these wingmen (roster IDs), its tallies set up.</summary>
	static void Dogfight(string pilots)
	{
		// The last part is the wingman count, joined as text and not added: "3|5" gives "1" + "0"
		// + 2 = "102", and "" gives "100". The strafing and bombing test writes "2001" and "3001"
		// itself.
		Diary.CurrentMissionStuff = "1" + "0" + (pilots == "" ? 0 : pilots.Split('|').Length);
		Diary.PilotsInMission = pilots;
		// SetupMatch reads CurrentMissionStuff and PilotsInMission, so both must be set before
		// this call.
		ScoreCalc.SetupMatch(1);
	}

	internal static TextMesh Text(GameObject parent = null)
	{
		// The MeshRenderer is added by hand next to the TextMesh. A parent is given when the text
		// must be found under a row by GetComponentsInChildren.
		var t = new GameObject("T").AddComponent<TextMesh>();
		t.gameObject.AddComponent<MeshRenderer>();
		if (parent != null) t.transform.parent = parent.transform;
		return t;
	}

	internal static T Menu<T>(string name) where T : MobileMenuHandle
	{
		var h = new GameObject(name).AddComponent<T>();
		// menuName is set equal to the object name. Menus, ChangeMenu, menuHistory and the
		// continue actions all find menus by this string.
		h.menuName = name;
		h.rootObject = new GameObject(name + " root");
		return h;
	}

	internal static MobileMenuManager Menus(params MobileMenuHandle[] handles)
	{
		var m = new GameObject("Menus").AddComponent<MobileMenuManager>();
		m.fadeTime = 0.01f;
		// loadMenu is a static, and it is set to the first handle's name before any frame runs. So
		// the order of the handles decides which menu opens first, and also the indices used by
		// the menuHandlers[...] casts in the tests.
		MobileMenuManager.loadMenu = handles[0].menuName;
		m.menuHandlers.AddRange(handles);
		// Three frames let the manager start and open loadMenu. A flight log passed first has
		// therefore built its rows before Menus returns.
		Host.Frames(3);
		return m;
	}

	/// <summary>
	/// Frames run first so that a fade started by the last action can finish. With fadeTime at 0.01
	/// three frames are enough, and then the newest menuHistory entry is the menu on screen.
	/// </summary>
	internal static string Shown(MobileMenuManager m) { Host.Frames(3); return m.menuHistory.Last(); }

	static GameObject LogRow()
	{
		var row = new GameObject("Row");
		// One row prefab carries all four text columns. FlightLog uses the same prefab for the
		// dogfight, strafe and bombing lists, and each test picks the column it needs with Rows.
		var item = row.AddComponent<FlightLogFighterPilotItem>();
		item.nameText = Text(row); item.killsText = Text(row); item.statusText = Text(row); item.balloonsText = Text(row);
		item.nameText.gameObject.AddComponent<MoveToScreen>();
		return Scene.MakePrefab(row);
	}

	internal static FlightLogMenuHandle FlightLog()
	{
		var log = Menu<FlightLogMenuHandle>("Flight Log");
		// Every section gets its own list root, so Rows on one root never counts rows from another
		// section.
		log.dogfightListObject = log.strafeListObject = log.bombingListObject = LogRow();
		log.dogfightPioltListRoot = new GameObject("Dog").transform;
		log.strafePrimaryListRoot = new GameObject("SP").transform;
		log.strafeSecondaryListRoot = new GameObject("SS").transform;
		log.bombingPrimaryListRoot = new GameObject("BP").transform;
		log.bombingeSecondaryListRoot = new GameObject("BS").transform;
		log.strafeRoundsHit = Text(); log.strafePilotStatus = Text();
		log.bombingBombsDropped = Text(); log.dogfightCommentsText = Text();
		return log;
	}

	internal static string[] Rows(Transform root, Func<FlightLogFighterPilotItem, TextMesh> column)
	{
		// The texts are returned in hierarchy order, which is the order in which the handle
		// created the rows.
		return root.GetComponentsInChildren<FlightLogFighterPilotItem>().Select(i => column(i).text).ToArray();
	}

	[Fact]
	public void TheBriefingSetsTheMissionInHandFromMissionUpto()
	{
		// With MissionUpto 0 and twelve wingmen, the briefing gives dogfight type 0 and a flight
		// of three distinct wingmen. flightGroupText then holds three newline-ended lines, so
		// Split gives four parts and the count minus one is 3.
		Start(0, wingmen: 12);
		// Both briefing target files are registered ahead of time. The first name in each is read
		// as the primary target and the rest as secondaries, as the later asserts show.
		Host.Asset("Level Files/StrafingInfo1", new TextAsset { text = "TRUCK|INFANTRY|TRAIN" });
		Host.Asset("Level Files/BombingInfo1", new TextAsset { text = "COMMAND_POST|TRAIN" });
		var brief = Menu<MissionBrifingHandle>("Brief");
		brief.flightGroupText = Text();
		brief.secondaryTargetsText = Text();
		brief.StartMenu();
		Assert.Equal(0, Diary.CurrentMissionID);
		Assert.Equal(0, Diary.GetMissionType());
		Assert.Equal(ObjectiveType.DestroyAllEnemies, GetDogfightInfo.GetMissionType());
		string[] flight = Diary.PilotsInMission.Split('|');
		Assert.Equal(3, flight.Distinct().Count());
		Assert.Equal(3, brief.flightGroupText.text.Split('\n').Length - 1);

		// MissionUpto 2 switches the briefing to strafing (type 1). That mission carries no
		// wingmen, so PilotsInMission becomes empty.
		SaveLoadData.currentSaveData.MissionUpto = 2;
		brief.StartMenu();
		Assert.Equal(1, Diary.GetMissionType());
		Assert.Equal("", Diary.PilotsInMission);
		Assert.Equal(LevelLayoutData.EnemyTypes.TRUCK, ScoreCalcStrafing.PrimaryTarget);
		Assert.Equal(new[] { LevelLayoutData.EnemyTypes.INFANTRY, LevelLayoutData.EnemyTypes.TRAIN }, ScoreCalcStrafing.GetSecondaryTargets());

		SaveLoadData.currentSaveData.MissionUpto = 4;
		// StartMenu is called twice here, and secondaryObjectives still holds a single TRAIN. A
		// repeated briefing does not add the same targets again.
		brief.StartMenu();
		brief.StartMenu();
		Assert.Equal(2, Diary.GetMissionType());
		Assert.Equal(new[] { BombingEnemyTypes.TRAIN }, ScoreCalcBombing.secondaryObjectives);
		Assert.Equal("Train", ShowCurrentObjectives.SecondaryObjectives);
	}

	[Fact]
	public void ScoreCalcRecordsTheDogfightOnPilotRosterAndCasualties()
	{
		var pilot = Start(wingmen: 6);
		// Only wingmen 3 and 5 fly. The player scores one kill, wingman 5 scores one and is then
		// shot down, so SurvivingAllies leaves only "3".
		Dogfight("3|5");
		ScoreCalc.PlayerKill(1);
		ScoreCalc.KilledEnemy(5);
		ScoreCalc.AllyShotDown(5);
		Assert.Equal("3", ScoreCalc.SurvivingAllies());
		ScoreCalc.CalculateConclusionText();
		Assert.Equal("A victory, but we lost friends.", ScoreCalc.LevelConclusionText);
		// SaveandReset writes the tallies back to the save. The pilot and wingman 5 each get a
		// kill, each flyer gets a mission, and the fallen index 5 lands in LostPilots.
		ScoreCalc.SaveandReset();
		Assert.Equal(1, pilot.Kills);
		Assert.Equal(1, pilot.Missions);
		Assert.Equal(1, SaveLoadData.currentSaveData.Roster[5].Kills);
		Assert.Equal(1, SaveLoadData.currentSaveData.Roster[3].Missions);
		Assert.Equal(new[] { 5 }, CasualtiesStatics.LostPilots);
	}

	[Fact]
	public void ThePlayersDeathAfterALastWingmanFallsIsRecordedForTheFuneral()
	{
		var pilot = Start(wingmen: 6, kills: 4);
		Dogfight("3|5");
		ScoreCalc.AllyShotDown(5);
		// PlayerKilled follows the loss of the last wingman still flying beside the player, and
		// PlayerState then reads 1. DeadScreen's StartMenu is what sets PlayerDied for the
		// funeral.
		ScoreCalc.PlayerKilled(4);
		Assert.Equal(1, ScoreCalc.PlayerState);
		var dead = Menu<DeadScreenHandle>("Dead Screen");
		dead.StartMenu();
		Assert.True(CasualtiesStatics.PlayerDied);

		var funeral = Menu<FuneralMenuHandle>("Funeral");
		funeral.graveStoneText = Text();
		funeral.StartMenu();
		// With 4 kills Waldo is still a Second Lieutenant. The grave stone puts the rank and name
		// on separate lines, while the memorial row below joins them with a space.
		Assert.Equal("Second Lieutenant\nWaldo", funeral.graveStoneText.text);
		// EndMenu on the funeral removes the dead pilot from characters, and the memorial then
		// lists him.
		funeral.EndMenu();
		Assert.Empty(SaveLoadData.currentSaveData.characters);
		var memorial = Menu<MemorialMenuHandle>("Memorial");
		var row = new GameObject("Row");
		row.AddComponent<MobileMemoriallistItem>().nameTextMesh = Text(row);
		memorial.listItem = Scene.MakePrefab(row);
		memorial.listParent = new GameObject("List").transform;
		var background = new GameObject("Back");
		memorial.repeateScaleUsingCamera = background.AddComponent<ScaleUsingCamera>();
		memorial.repeateSectionRenderer = background.AddComponent<MeshRenderer>();
		memorial.repeateQuadAncher = background.AddComponent<QuadSetAncher>();
		memorial.StartMenu();
		Assert.Equal("Second Lieutenant Waldo", memorial.listParent.GetComponentInChildren<MobileMemoriallistItem>().nameTextMesh.text);
		Assert.Equal(4f, memorial.repeateSectionRenderer.material.mainTextureScale.y);
	}

	[Fact]
	public void AWonDogfightLogsPromotesAndRoutesToTheCommander()
	{
		// Starting from 3 kills, two more make 5. Five kills is the count at which "You are an
		// ace." is asserted, here and in the training test.
		var pilot = Start(kills: 3);
		pilot.ShootingSkill = 10;
		Dogfight("");
		for (int i = 0; i < 2; i++) ScoreCalc.PlayerKill(1);
		var log = FlightLog();
		var zen = Menu<ZenraviaMenuHandle>("Zenravia Page");
		zen.zenraviaStoryText = Text();
		var roster = Menu<MobileMenuHandle>("Flight School");
		var m = Menus(log, Menu<CasultiesMenuHandle>("Casualties"), zen, roster);
		Assert.Equal(new[] { "2" }, Rows(log.dogfightPioltListRoot, i => i.killsText));
		Assert.Equal("A victory, and all came home.", log.dogfightCommentsText.text);
		Assert.Equal(5, pilot.Kills);
		// FlyingSkill rises to 1 from the won dogfight, while ShootingSkill stays at 10.
		Assert.Equal(new[] { 1, 10 }, new[] { pilot.FlyingSkill, pilot.ShootingSkill });
		Assert.True(log.medalNeeded);

		var go = new GameObject("Continue").AddComponent<FlightLogContinueAction>();
		// The Casualties handle is at menuHandlers[1] because of the order given to Menus above.
		go.menuManager = m; go.flightLogHandler = log; go.casultiesHandler = (CasultiesMenuHandle)m.menuHandlers[1];
		go.zenraviaMenuName = "Zenravia Page"; go.casultiesMenuName = "Casualties"; go.rosterMenuName = "Flight School";
		// Continue moves MissionUpto on by one (0 to 1) and writes a backup. With no losses and a
		// promotion pending, it routes to the commander's page, and the commander's continue then
		// goes to the roster menu.
		go.OnAction();
		Assert.Equal(1, SaveLoadData.currentSaveData.MissionUpto);
		Assert.True(SaveLoadData.IsThereBackup());
		Assert.Equal("Zenravia Page", Shown(m));
		Assert.Equal("You are an ace.", zen.zenraviaStoryText.text);
		var zca = new GameObject("ZCA").AddComponent<ZenraviaContinueAction>();
		zca.menuManager = m;
		zca.OnAction();
		Assert.Equal("Flight School", Shown(m));
	}

	// "No" after losing the last training lesson ends the training: the first promotion is the commander's speech.
	[Fact]
	public void NoOnTheLastLostLessonEndsTrainingSoTheFirstPromotionIsShown()
	{
		Start(kills: 4);
		// TutorialsComplete 2 with a lost lesson (WinLose false) makes the commander's page show
		// the yes/no buttons. Pressing no ends the training and goes to Flight School.
		SaveLoadData.currentSaveData.TutorialsComplete = 2;
		ZenraviaScenes.TutorialEngaged = true;
		ZenraviaScenes.WinLose = false;
		var zen = Menu<ZenraviaMenuHandle>("Zenravia Page");
		zen.zenraviaStoryText = Text();
		zen.continueButton = new GameObject("Continue");
		zen.yesNoButtons = new GameObject("Yes No");
		var log = FlightLog();
		var m = Menus(zen, Menu<MobileMenuHandle>("Flight School"), log);
		Assert.True(zen.yesNoButtons.activeSelf);
		var no = new GameObject("No").AddComponent<MobileZenraviaYesNoAction>();
		no.menuManager = m;
		no.OnAction();
		Assert.Equal("Flight School", Shown(m));
		// After the training ends, a normal dogfight takes the pilot from 4 to 5 kills. The first
		// promotion speech then shows with the plain continue button.
		Dogfight("");
		ScoreCalc.PlayerKill(1);
		m.ChangeMenu("Flight Log");
		Shown(m);
		var go = new GameObject("Go").AddComponent<FlightLogContinueAction>();
		go.menuManager = m; go.flightLogHandler = log; go.zenraviaMenuName = "Zenravia Page";
		go.OnAction();
		Assert.Equal("Zenravia Page", Shown(m));
		Assert.Equal("You are an ace.", zen.zenraviaStoryText.text);
		Assert.True(zen.continueButton.activeSelf);
	}

	[Fact]
	public void APromotionWithAMedalShowsTheMedalAfterTheCommander()
	{
		Start(kills: 27);
		Dogfight("");
		// 27 kills plus 3 gives 30, which is promoted to Captain and also earns a medal. The
		// commander's continue is given medalMenuName, so the medal screen comes after the speech.
		for (int i = 0; i < 3; i++) ScoreCalc.PlayerKill(1);
		var log = FlightLog();
		var zen = Menu<ZenraviaMenuHandle>("Zenravia Page");
		zen.zenraviaStoryText = Text();
		var m = Menus(log, zen, Menu<MedalScreenHandle>("Medal"), Menu<MobileMenuHandle>("Flight School"));
		var go = new GameObject("Go").AddComponent<FlightLogContinueAction>();
		go.menuManager = m; go.flightLogHandler = log; go.zenraviaMenuName = "Zenravia Page"; go.medalMenuName = "Medal";
		go.OnAction();
		Assert.Equal("Zenravia Page", Shown(m));
		Assert.Equal("You are promoted to Captain.", zen.zenraviaStoryText.text);
		var zca = new GameObject("ZCA").AddComponent<ZenraviaContinueAction>();
		zca.menuManager = m; zca.rosterMenuName = "Flight School"; zca.medalMenuName = "Medal";
		zca.OnAction();
		Assert.Equal("Medal", Shown(m));
	}

	[Fact]
	public void TheFlightLogShowsEachWingmanWithHisOwnRank()
	{
		// Each row uses its own pilot's kills: Waldo with 28 is a Captain, W0 with 0 a Second
		// Lieutenant and W1 with 13 a Lieutenant.
		Start(wingmen: 2, kills: 28);
		SaveLoadData.currentSaveData.Roster[1].Kills = 13;
		Dogfight("0|1");
		var log = FlightLog();
		Menus(log);
		Assert.Equal(new[] { "Captain Waldo", "Second Lieutenant W0", "Lieutenant W1" }, Rows(log.dogfightPioltListRoot, i => i.nameText));
	}

	[Fact]
	public void AThirdReprimandDismissesThePilot()
	{
		var pilot = Start(kills: 0);
		// Two earlier reprimands plus PlayerRepp make three. The log marks the pilot Reprimanded,
		// the commander dismisses him, and the commander's continue removes him from characters.
		pilot.Reprimands = 2;
		Dogfight("");
		ScoreCalc.PlayerRepp();
		var zen = Menu<ZenraviaMenuHandle>("Zenravia Page");
		zen.zenraviaStoryText = Text();
		var log = FlightLog();
		var m = Menus(log, zen, Menu<MobileMenuHandle>("Flight School"));
		Assert.Equal("Reprimanded", Rows(log.dogfightPioltListRoot, i => i.statusText)[0]);
		Assert.Equal(3, ZenraviaScenes.CurrentReppCount);
		var go = new GameObject("Continue").AddComponent<FlightLogContinueAction>();
		go.menuManager = m; go.flightLogHandler = log; go.zenraviaMenuName = "Zenravia Page";
		go.OnAction();
		Assert.Equal("Zenravia Page", Shown(m));
		Assert.Equal("You are dismissed from the squadron.", zen.zenraviaStoryText.text);
		var zca = new GameObject("ZCA").AddComponent<ZenraviaContinueAction>();
		zca.menuManager = m;
		zca.OnAction();
		Assert.Empty(SaveLoadData.currentSaveData.characters);
	}

	[Fact]
	public void ALostWingmanRoutesToCasualtiesWhichBringTheArrival()
	{
		Start(wingmen: 1);
		Dogfight("0");
		// The only wingman is lost. Continue routes to Casualties, which lists W0 under the lost
		// and creates one new arrival.
		ScoreCalc.AllyShotDown(0);
		var cas = Menu<CasultiesMenuHandle>("Casualties");
		var row = new GameObject("Row");
		row.AddComponent<MobileRosterPilotItem>().pilotNameText = Text(row);
		cas.listItem = Scene.MakePrefab(row);
		cas.lostListRoot = new GameObject("Lost").transform;
		cas.arrivalsListRoot = new GameObject("New").transform;
		cas.rosterMenuName = "Flight School";
		var m = Menus(FlightLog(), cas, Menu<MobileMenuHandle>("Flight School"));
		cas.menuManager = m;
		var go = new GameObject("Continue").AddComponent<FlightLogContinueAction>();
		go.menuManager = m; go.flightLogHandler = (FlightLogMenuHandle)m.menuHandlers[0]; go.casultiesHandler = cas; go.casultiesMenuName = "Casualties";
		go.OnAction();
		Assert.Equal("Casualties", Shown(m));
		// The arrival's name is read before DonePressed. It is then found at Roster[0], where it
		// replaces the lost W0.
		string arrival = CasualtiesStatics.NewArrivals[0].Name;
		Assert.Equal("Second Lieutenant W0", cas.lostListRoot.GetComponentInChildren<MobileRosterPilotItem>().pilotNameText.text);
		cas.DonePressed();
		Assert.Equal("Flight School", Shown(m));
		Assert.Equal(arrival, SaveLoadData.currentSaveData.Roster[0].Name);
	}

	[Fact]
	public void StrafingAndBombingLogsShowTheirTalliesAndTrainSkills()
	{
		var pilot = Start();
		// The mission code is written by hand here and not by Dogfight, because this is a strafing
		// run.
		Diary.CurrentMissionStuff = "2001";
		Diary.PilotsInMission = "";
		ScoreCalc.SetupMatch(2);
		ScoreCalcStrafing.SetPrimary(LevelLayoutData.EnemyTypes.TRUCK);
		ScoreCalcStrafing.SecondryTargets = new[] { LevelLayoutData.EnemyTypes.INFANTRY };
		foreach (var t in new[] { LevelLayoutData.EnemyTypes.TRUCK, LevelLayoutData.EnemyTypes.TRUCK, LevelLayoutData.EnemyTypes.INFANTRY, LevelLayoutData.EnemyTypes.INFANTRY }) ScoreCalcStrafing.AddTarget(t);
		ScoreCalcStrafing.TargetDestroyed(LevelLayoutData.EnemyTypes.TRUCK);
		ScoreCalcStrafing.TargetDestroyed(LevelLayoutData.EnemyTypes.TRUCK);
		ScoreCalcStrafing.TargetDestroyed(LevelLayoutData.EnemyTypes.INFANTRY);
		// 3 hits out of 7 shots is 42.86%, and the log shows "42%", so the fraction is cut, not
		// rounded.
		ScoreCalcStrafing.totalShots = 7; ScoreCalcStrafing.totalHits = 3;
		// One red cross target is damaged, and the pilot ends with a reprimand while the run
		// itself is not marked failed, since both trucks, the primary, were destroyed.
		ScoreCalcStrafing.RedCrossDamaged = 1;
		var log = FlightLog();
		log.StartMenu();
		Assert.Equal("42%", log.strafeRoundsHit.text);
		Assert.Equal(new[] { "Trucks (2)" }, Rows(log.strafePrimaryListRoot, i => i.nameText));
		// One of the two infantry targets was destroyed, so the secondary row reads 50%.
		Assert.Equal(new[] { "50%" }, Rows(log.strafeSecondaryListRoot, i => i.statusText));
		Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { pilot.ShootingSkill, pilot.FlyingSkill, pilot.StaminaSkill, pilot.MechSkill });
		Assert.Equal(1, pilot.Reprimands);
		Assert.False(ZenraviaScenes.NewFailedMiss);

		Diary.CurrentMissionStuff = "3001";
		// The bombing half reuses the same pilot and log. The command post primary is added but
		// never destroyed, so its row reads "No" and NewFailedMiss turns true.
		ScoreCalcBombing.StartRun(4);
		ScoreCalcBombing.secondaryObjectives = new[] { BombingEnemyTypes.TRAIN, BombingEnemyTypes.NONE };
		ScoreCalcBombing.AddPrimary(BombingEnemyName.COMMAND_POST);
		ScoreCalcBombing.AddSecondary(BombingEnemyTypes.TRAIN);
		ScoreCalcBombing.AddSecondary(BombingEnemyTypes.TRAIN);
		ScoreCalcBombing.SecondaryDestroyed(BombingEnemyTypes.TRAIN);
		ScoreCalcBombing.UsedBombs = 4;
		log.StartMenu();
		Assert.Equal(new[] { "No" }, Rows(log.bombingPrimaryListRoot, i => i.killsText));
		// The bombing secondary name has no space before the count, unlike the strafing "Trucks
		// (2)".
		Assert.Equal(new[] { "Train(2)" }, Rows(log.bombingeSecondaryListRoot, i => i.nameText));
		Assert.True(ZenraviaScenes.NewFailedMiss);
		Assert.Equal(0, pilot.MechSkill);
	}

	[Fact]
	public void TheMedalHandCarriesTheEarnedMedalInAndBackOut()
	{
		Start();
		// The arguments 9 and 11 give the Military Cross. The medal screen then shows its name as
		// soon as it opens.
		MedalGet.CheckForMedal(9, 11);
		Assert.Equal((int)MedalGet.MedalType.MilitaryCross, MedalGet.MedalGotType);
		var screen = Menu<MedalScreenHandle>("Medal");
		var hand = new GameObject("Hand").AddComponent<MedalHandHandler>();
		hand.handTarget = hand.transform;
		hand.startPoint = new GameObject("S").transform;
		hand.endPoint = new GameObject("E").transform;
		// The hand runs from the origin to (0, 10, 0) along a linear curve for 0.5 seconds, and
		// then plays the six-frame "Pin" animation.
		hand.endPoint.position = new Vector3(0, 10, 0);
		hand.movementCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		hand.handMovementTime = 0.5f;
		hand.medalRoot = new GameObject("Medal").transform;
		hand.handAttachPoint = new GameObject("HA").transform;
		hand.medalAttachPoint = new GameObject("MA").transform;
		hand.militaryCrossText = "Military Cross";
		hand.medalNameText = Text();
		hand.animationName = "Pin";
		hand.animatorManager = hand.gameObject.AddComponent<TwoDAnimation>();
		hand.animatorManager.animations = new[] { new TwoDAnimation.AnimationItem { name = "Pin", frames = new Texture[6] } };
		screen.medalManager = hand;
		screen.menuManager = Menus(screen, Menu<MobileMenuHandle>("Roster"));
		screen.rosterMenuName = "Roster";
		Assert.Equal("Military Cross", hand.medalNameText.text);
		// Forty frames bring the hand to PLACING with Pin playing. Sixty more reach DONE, with the
		// medal re-parented to medalAttachPoint.
		Host.Frames(40);
		Assert.Equal(CurrntState.PLACING, hand.currntState);
		Assert.Equal("Pin", hand.animatorManager.GetAnimationPlaying());
		Host.Frames(60);
		Assert.Equal(CurrntState.DONE, hand.currntState);
		Assert.Same(hand.medalAttachPoint, hand.medalRoot.parent);
		screen.DonePressed();
		Assert.Equal("Roster", Shown(screen.menuManager));
	}

	[Fact]
	public void TheDiaryTurnsItsPagesBehindAFadeThenMovesOn()
	{
		Start(missionUpto: 7);
		var diary = Menu<DiaryMenuHandle>("Diary");
		diary.nonImageTextLocation = Text(); diary.imageTextLocation = Text();
		diary.nonTextUpRight = diary.textUpRight = new GameObject("UR").transform;
		// Up-right and bottom-left are shared by both text areas, so the image and non-image
		// layouts paginate alike.
		diary.nonTextUpRight.position = new Vector3(0, 1, 0);  // one line a page, so the shipped Dir7 takes several
		diary.nonTextBottomLeft = diary.textBottomLeft = new GameObject("BL").transform;
		diary.nonTextBottomLeft.position = new Vector3(10, 0, 0);
		diary.imageRenderer = new GameObject("Photo").AddComponent<MeshRenderer>();
		// The level list holds 7 and MissionUpto is 7, so GetMusicTrack picks "Seven".
		diary.levelMusicList = new[] { new DiaryMenuHandle.RemasteredMusicItem { trackName = "Seven", levelList = { 7 } } };
		diary.nextMenu = "Brief";
		var m = Menus(diary, Menu<MobileMenuHandle>("Brief"));
		diary.menuManger = m;
		Assert.Equal("Seven", diary.GetMusicTrack());
		string first = diary.nonImageTextLocation.text;
		var go = new GameObject("Go").AddComponent<MobileDiaryContinueAction>();
		go.diaryMenu = diary;
		// After the first press and five frames the page text is unchanged, and only the second
		// press shows a new page. The loop below keeps pressing, up to ten times, until the diary
		// moves on to nextMenu.
		go.OnAction(); Host.Frames(5);
		Assert.Equal(first, diary.nonImageTextLocation.text);
		go.OnAction(); Host.Frames(5);
		Assert.NotEqual(first, diary.nonImageTextLocation.text);
		for (int i = 0; i < 10 && m.menuHistory.Last() != "Brief"; i++) { go.OnAction(); Host.Frames(5); }
		Assert.Equal("Brief", m.menuHistory.Last());
	}

	[Fact]
	public void TheTopTenListsTheBestLivingAndDeadPilots()
	{
		Start(wingmen: 11);
		var save = SaveLoadData.currentSaveData;
		// The wingmen have 0 to 10 kills, the dead pilot has 30 and Waldo has 0. The top ten is
		// therefore Gone followed by 10 down to 2, so the last row reads "2".
		for (int i = 0; i < 11; i++) save.Roster[i].Kills = i;
		save.Memorials.Add(new MemorialRecord { Name = "Gone", Kills = 30 });
		var top = Menu<Top10Handle>("Top Ten");
		// ShouldShowTop10 returns -1 for 15 and 1 for 20.
		Assert.Equal(-1, top.ShouldShowTop10(15));
		Assert.Equal(1, top.ShouldShowTop10(20));
		var row = new GameObject("Row");
		var item = row.AddComponent<MobileTopTenPilotItem>();
		item.pilotNameText = Text(row); item.killsText = Text(row); item.deadLineObject = Text(row).gameObject;
		top.listItem = Scene.MakePrefab(row);
		top.listParent = new GameObject("List").transform;
		top.StartMenu();
		var rows = top.listParent.GetComponentsInChildren<MobileTopTenPilotItem>();
		Assert.Equal(10, rows.Length);
		Assert.Equal("Captain Gone", rows[0].pilotNameText.text);
		// Only the memorial entry has its dead line turned on.
		Assert.True(rows[0].deadLineObject.activeSelf);
		Assert.False(rows[9].deadLineObject.activeSelf);
		Assert.Equal("2", rows[9].killsText.text);
	}

	[Fact]
	public void AWonTutorialOnTheCommandersPageGoesOnToTheNextTrainingLevel()
	{
		Start();
		SaveLoadData.currentSaveData.TutorialsComplete = 0;
		ZenraviaScenes.TutorialEngaged = true;
		// This press is made with no menu manager or other fields set. With training engaged and
		// TutorialsComplete 0, it counts the lesson as complete and keeps training engaged.
		new GameObject("ZCA").AddComponent<ZenraviaContinueAction>().OnAction();
		Assert.True(ZenraviaScenes.TutorialEngaged);
		Assert.Equal(1, SaveLoadData.currentSaveData.TutorialsComplete);
	}
	[Fact]
	public void TheNewspaperDueAfterAMissionShowsThenEndsTheGame()
	{
		Start(missionUpto: 6);
		var paper = Menu<NewspaperMenuHandle>("Newspaper");
		paper.newspaperText = Text();
		// The only entry is for mission 7. Continue moves MissionUpto from 6 to 7, and the paper
		// shows "Newspaper 3" for newspaperNumber 2. gameOver sends DonePressed to the end-game
		// menu.
		paper.newspaperNumbers = new[] { new NewspaperMenuHandle.NewspaperNumbers { missionNumber = 7, newspaperNumber = 2, gameOver = true } };
		paper.endGameMenuName = "Game Over";
		Dogfight("");
		var m = Menus(FlightLog(), paper, Menu<GameOverHandle>("Game Over"));
		paper.menuManager = m;
		var go = new GameObject("Continue").AddComponent<FlightLogContinueAction>();
		go.menuManager = m; go.flightLogHandler = (FlightLogMenuHandle)m.menuHandlers[0]; go.newspaperHandle = paper; go.newspaperName = "Newspaper";
		go.OnAction();
		Assert.Equal("Newspaper", Shown(m));
		Assert.Equal("Newspaper 3", paper.newspaperText.text);
		paper.DonePressed();
		Assert.Equal("Game Over", Shown(m));
	}

	[Fact]
	public void AfterTheFuneralTheSaveCanBeRevertedToTheBackup()
	{
		Start(missionUpto: 5);
		// The backup is taken while Waldo still exists. The characters are then cleared, as a
		// funeral would, so that the revert can be seen bringing him back.
		SaveLoadData.CreateBackup();
		SaveLoadData.currentSaveData.characters.Clear();
		var revert = Menu<DeathRevertSaveHandle>("Revert");
		revert.dateText = Text();
		revert.mainMenuName = "Main";
		var funeral = new GameObject("F").AddComponent<FuneralContunueAction>();
		funeral.mainMenu = "Main"; funeral.revertSave = "Revert";
		var m = Menus(Menu<MobileMenuHandle>("Funeral"), revert, Menu<MobileMenuHandle>("Main"));
		funeral.menuManger = revert.mobileMenuManager = m;
		funeral.OnAction();
		Assert.Equal("Revert", Shown(m));
		// The revert prompt shows the date for MissionUpto 5 followed by a question mark.
		Assert.Equal(Translator.GetDate(5) + "?", revert.dateText.text);
		var yes = new GameObject("Y").AddComponent<DeathRevertSaveAction>();
		yes.isYesButton = true; yes.revertSaveHandle = revert;
		// Yes restores the backup, which puts Waldo back in characters, and returns to the main
		// menu.
		yes.OnAction();
		Assert.Equal("Waldo", SaveLoadData.currentSaveData.characters[0].Name);
		Assert.Equal("Main", Shown(m));
	}
}
