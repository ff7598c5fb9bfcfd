/*
 * Drives the dogfight scene through a simulated host, frame by frame. Build resets the host and
 * every static the controller reads, makes the bullet, explosion, plane, anti-aircraft and balloon
 * prefabs, and places the player's plane. Each fact then advances frames, clicks and keys, and
 * checks spawning, scoring, objectives, pause, the intro overlay and sound limits. Build must run
 * before the first Host.Frame, because that frame spawns everything from the Diary,
 * GetDogfightInfo and save statics that Build sets. The static dc and player fields are shared,
 * and each Build overwrites them, so a fact that builds several times only sees its latest scene.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Issue8Tests
{
	/// <summary>
	/// Parents the new object and offsets it only along local z, so the parent's rotation decides
	/// where that offset points in the world.
	/// </summary>
	static GameObject Child(GameObject parent, string name, float z = 0)
	{
		var g = new GameObject(name);
		g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(0, 0, z);
		return g;
	}

	// A gun ahead of its owner's collider, as a plane's guns sit at its nose.
	static DogfightStandardGuns Gun(GameObject owner, Transform bullet, Transform boom)
	{
		// The z of 6 lies past the 5-unit half-extent of the 10-unit box colliders built below, so
		// the gun sits outside its owner's box. An empty flash array means there are no muzzle
		// flashes to show.
		var g = Child(owner, "Gun", 6).AddComponent<DogfightStandardGuns>();
		g.GunFlashes = new Transform[0];
		g.BulletFlac = bullet;
		g.ExplosionEffect = boom;
		return g;
	}

	/// <summary>
	/// Each Build reassigns these two, and the facts read the latest controller and player plane
	/// through them.
	/// </summary>
	static DogfightController dc;
	static CorePlayerPlane player;

	/// <summary>The dogfight scene: the controller with its prefabs and overlays, and the player's plane.</summary>
	static void Build(string mission = "100", string pilots = "", bool tutorial = false, RuntimePlatform platform = RuntimePlatform.WindowsPlayer)
	{
		// Everything below is made after this reset, and each static below is reassigned, so a
		// Build starts from the values set here rather than from an earlier fact's.
		Host.Reset();
		Application.platform = platform;
		saveLoadSettings.currentSettingsData = new SettingsData();
		SaveLoadData.currentSaveData = new SaveAccount { Difficulty = 1 };
		// One roster entry per i, with HiddenKills of 0, 9 and 18.
		for (int i = 0; i < 3; i++) SaveLoadData.currentSaveData.Roster.Add(new WingmanRecord { HiddenKills = 9 * i });
		SaveLoadData.currentSaveData.characters.Add(new PilotRecord());
		GlobalVars.PlayerSellected = 0;
		// The table is cleared and then refilled, so the overlay strings checked below come from a
		// fresh load.
		Translator.myHashtable.Clear();
		Translator.LoadIntoMemoryText();
		Diary.CurrentMissionStuff = mission;
		Diary.PilotsInMission = pilots;
		Diary.CurrentMissionID = 0;
		// Loads id -1 as a baseline. Facts then change fields such as EnemyPlanes, or load a
		// specific file, before the first frame.
		GetDogfightInfo.LoadLevelDetails(-1);
		DogfightController.TutorialMission = tutorial;
		DogfightController.WaitOneFrame = false;
		DogfightController.LevelSize = 10;
		SFXSpawn.Paused = false;
		SFXSpawn.masterSFXVolume = 1;

		// One bullet prefab and one explosion prefab are shared by every gun made here: the plane
		// prefab's, the anti-aircraft barrel's and the player's.
		Transform bullet = Scene.MakePrefab(new GameObject("Bullet")).transform;
		bullet.gameObject.AddComponent<Bullet>();
		Transform boom = Scene.MakePrefab(new GameObject("Boom")).transform;

		var plane = new GameObject("Plane");
		plane.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
		plane.AddComponent<DestructableObject>();
		var spc = plane.AddComponent<SpecificPlaneController>();
		// Six models, one per plane slot, each with a ColliderScript child. The slots below take
		// models[0] to models[5] in order: ally plane, three enemy planes, enemy bomber, ally
		// bomber.
		var models = Enumerable.Range(0, 6).Select(i => Child(plane, "Model" + i).transform).ToArray();
		spc.Colliders = models.Select(m => Child(m.gameObject, "Col").AddComponent<ColliderScript>().transform).ToArray();
		spc.AllyPlane01 = models[0]; spc.EnemyPlane01 = models[1]; spc.EnemyPlane02 = models[2];
		spc.EnemyPlane03 = models[3]; spc.EnemyBomber = models[4]; spc.AllyBomber = models[5];
		Gun(plane, bullet, boom);
		Child(plane, "Flap").AddComponent<FlapStatus>();

		// The anti-aircraft gun hangs under the barrel rather than the turret root, so turning the
		// barrel aims the gun.
		var aa = new GameObject("Big Gun Dog Fight");
		var turret = aa.AddComponent<DogFightTurretAngleController>();
		turret.gunRoot = Child(aa, "Barrel").transform;
		turret.TurnSpeed = 10;
		Gun(turret.gunRoot.gameObject, bullet, boom);

		var balloon = new GameObject("Balloon");
		balloon.tag = "Enemy";
		// The balloon's box is 30 units, three times the planes' 10-unit boxes.
		balloon.AddComponent<BoxCollider>().size = new Vector3(30, 30, 30);
		balloon.AddComponent<Balloon>();

		// The controller is made after all the prefabs it references, and its fields are filled
		// here, before any Host.Frame runs it.
		dc = new GameObject("Controller").AddComponent<DogfightController>();
		dc.DebugMode = false;
		dc.PlanePrefab = Scene.MakePrefab(plane).transform;
		dc.AntiAirPrefab = Scene.MakePrefab(aa).transform;
		dc.BalloonPrefab = Scene.MakePrefab(balloon).transform;
		dc.TextCam = new GameObject("TextCam");
		dc.TextCamController = dc.TextCam.AddComponent<NewTextControl>();
		var text = Child(dc.TextCam, "Text");
		text.AddComponent<TextMesh>();
		dc.ActiveTextObj = text.AddComponent<Textwrap3DObj>();
		dc.ActiveTextObj.textObj = text.GetComponent<TextMesh>();
		var flicker = new GameObject("Flicker");
		flicker.AddComponent<MeshRenderer>();
		dc.overlayFlicker = flicker.AddComponent<RandomOverlay>();
		dc.PauseMenu = new GameObject("PauseMenu").transform;
		dc.newSkin = new GUISkin();
		var voice = new GameObject("Voice");
		voice.AddComponent<AudioSource>();
		dc.voiceOver = voice.AddComponent<VoiceOverManager>();
		// A single voice clip, which the intro overlay fact expects to hear playing.
		dc.voiceOver.VoiceOvers = new[] { new AudioClip() };
		// This component is not kept in a field. The forced-landing fact reads the achievement
		// back from PlayerPrefs instead.
		new GameObject("Achievements").AddComponent<AchievementManager>();

		var p = new GameObject("PlayerPlane");
		p.tag = "Player";
		p.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
		player = p.AddComponent<CorePlayerPlane>();
		Gun(p, bullet, boom);
		// The player's plane is placed directly rather than spawned. Yaw -90 makes it face along
		// -x, which is the heading the steering fact turns from.
		Place(p.transform, 2000, 900, 0, -90);
	}

	static void Click()
	{
		// In total the click advances the clock by 0.6 s, then one default frame, then 0.1 s, so
		// the game keeps moving while it happens.
		Host.Frame(0.6f);
		Host.MouseDown(0);
		Host.Frame();
		Host.MouseUp(0);
		Host.Frame(0.1f);
	}

	static DestructableObject[] Side(bool ally, bool balloons = false)
	{
		// Planes and balloons never mix in one result: Side(false) gives non-balloon enemies and
		// Side(false, true) gives enemy balloons. The order is whatever FindObjectsOfType returns,
		// so callers index [0] only when there is exactly one, and otherwise pick by SkillIfAny or
		// PlaneID.
		return Object.FindObjectsOfType<DestructableObject>().Where(d => d.AlliesTrueEnemiesFalse == ally && (d is Balloon) == balloons).ToArray();
	}

	static void Place(Component c, float x, float y, float z, float yaw = 0)
	{
		c.transform.position = new Vector3(x, y, z);
		// Replaces any pitch or roll with a level heading. Yaw 0 faces +z, and yaw 180 faces -z,
		// the direction used to send planes behind the allies' lines.
		c.transform.rotation = Quaternion.Euler(0, yaw, 0);
	}

	[Fact]
	public void StartSpawnsTheLevelsPlanesWingmenGunsAndBalloonsAndStartsTheScoring()
	{
		// Objective 6 (defend the bomber), two wingmen; the level file gives the rest.
		Build("162", "0|2");
		// The file is written, loaded by id 9001 and deleted before the first frame. Its details
		// must therefore stay in memory after LoadLevelDetails, and no later fact can read the
		// file.
		string file = Path.Combine(Resources.root, "Level Files", "DogfightInfo9001.txt");
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllText(file, "3|4|1|2|2|1");
		GetDogfightInfo.LoadLevelDetails(9001);
		File.Delete(file);
		// This first frame spawns everything from the loaded details and the pilots string "0|2".
		Host.Frame();

		Assert.Equal(ObjectiveType.DefendBomber, GetDogfightInfo.GetMissionType());
		var enemies = Side(false);
		Assert.Equal(3, enemies.Length);
		Assert.All(enemies, e => { Assert.Equal(4, e.SkillIfAny); Assert.Equal("Enemy", e.tag); Assert.InRange(e.PlaneTypeIfRelivent, 0, 2); });
		var allies = Side(true).OrderBy(a => a.SkillIfAny).ToArray();
		Assert.Equal(new[] { 0, 2, 11 }, allies.Select(a => a.SkillIfAny));
		Assert.Equal(new[] { 0, 2, 999 }, allies.Select(a => a.PlaneID));
		Assert.All(allies, a => Assert.InRange(a.transform.position.z, -1450, -1250));
		Assert.Equal(2, Side(false, true).Length);
		Assert.Single(Side(true, true));
		var guns = Object.FindObjectsOfType<DogFightTurretAngleController>();
		Assert.Equal(2, guns.Count(g => g.Ally && g.tag == "Player"));
		Assert.Single(guns, g => !g.Ally && g.tag == "Enemy");
		Assert.Equal("0|0", ScoreCalc.AllyKills);
		Assert.Equal(5, dc.ExpectedAllyNBR);  // the player, two wingmen, the bomber and the balloon
		Assert.Equal(OutputStates.GameIntro, DogfightController.OutputState);
	}

	[Fact]
	public void AWingmansGunsDownTheEnemyItIsCreditedAndTheWreckEndsTheFightInVictory()
	{
		Build("101", "1");
		// Changed after Build but before the first frame, so the spawn uses one enemy plane.
		GetDogfightInfo.EnemyPlanes = 1;
		Host.Frame();
		var wingman = (SpecificPlaneController)Side(true)[0].GetComponent(typeof(SpecificPlaneController));
		var enemy = Side(false)[0];
		Assert.Equal(15, wingman.Health);  // skill 1: (10 + 5) at medium difficulty
		// Both planes face +z at the same height, with the enemy 40 ahead of the wingman, so the
		// wingman's guns bear on it.
		Place(wingman, 0, 500, 0);
		Place(enemy, 0, 500, 40);
		Click();
		Assert.Equal(OutputStates.GamePlaying, DogfightController.OutputState);
		// 25 frames of 0.1 s give 2.5 s of play for the wingman to down it.
		Host.Frames(25, 0.1f);
		Assert.True(enemy.Dead);
		Assert.Equal("DeadDestructable", enemy.name);
		Assert.Equal("1", ScoreCalc.AllyKills);
		Assert.False(DogfightController.WasPlayerThatShotPlane);
		Assert.True(wingman.transform.position.z > 50);  // it flew on after its target
		// After another 6 s the wreck has been destroyed, which Unity's overloaded null comparison
		// detects, and only then is victory declared.
		Host.Frames(60, 0.1f);
		Assert.True(enemy == null);
		Assert.Equal(OutputStates.Victory, DogfightController.OutputState);
		Assert.True(LvlEnd.DogfightWon);
		Assert.Equal("An unconfirmed victory.", dc.ActiveTextObj.textObj.text);
		// Clicking on the victory overlay loads the end-of-level scene.
		Click();
		Assert.Equal("EndLvlScene", Application.loadedLevelName);
	}

	[Fact]
	public void EnemyHitsBringThePlayerDownAndHisDeathEndsTheMission()
	{
		Build("100", "1");
		GetDogfightInfo.EnemyPlanes = 1;
		// Set before the first frame, so the player starts with 3 health.
		player.StartHealth = 3;
		Host.Frame();
		Place(player, 0, 60, 0);
		// The enemy sits 40 behind the player at the same height, both facing +z, so it is on the
		// player's tail.
		Place(Side(false)[0], 0, 60, -40);
		Click();
		Host.Frames(10, 0.1f);
		Assert.True(CorePlayerPlane.Health <= 0);
		Assert.Equal(OutputStates.Crashing, DogfightController.OutputState);
		Assert.Equal(1, ScoreCalc.PlayerState);
		// 6 s after the crash begins, the game loads the Bustplane scene.
		Host.Frames(60, 0.1f);
		Assert.Equal("Bustplane", Application.loadedLevelName);
	}

	[Fact]
	public void AnEnemyAntiAircraftGunTurnsOnTheNearestAllyAndHitsIt()
	{
		Build("100", "1");
		GetDogfightInfo.EnemyPlanes = 1;
		GetDogfightInfo.EnemyAntiAir = 1;
		Host.Frame();
		var gun = Object.FindObjectOfType<DogFightTurretAngleController>();
		Assert.Equal("Enemy", gun.tag);
		Assert.False(gun.GetComponentInChildren<DogfightStandardGuns>().EnemyFalseAllyTrue);
		var wingman = Side(true)[0];
		Place(gun, 0, 0, 0);
		// The wingman sits 50 up and 50 ahead of the gun and points along (0, 1, 1), away from it,
		// so the gun must both turn and elevate to reach it.
		wingman.transform.position = new Vector3(0, 50, 50);
		wingman.transform.rotation = Quaternion.LookRotation(new Vector3(0, 1, 1));
		// Read after spawning, so the comparison is against the wingman's spawned health.
		float health = wingman.Health;
		Click();
		Host.Frames(10, 0.1f);
		Assert.True(wingman.Health < health);
	}

	[Fact]
	public void ThePlayerSteersAndPauseStopsPlanesAnimationsAndSounds()
	{
		Build("100");
		GetDogfightInfo.EnemyPlanes = 1;
		Host.Frame();
		// The animator and sound are made after the first frame, so pausing has to reach objects
		// that already exist when the pause happens.
		var animator = new GameObject("Smoke").AddComponent<Animator>();
		animator.gameObject.AddComponent<DogfightAnimationPause>();
		var sound = new GameObject("Engine").AddComponent<AudioSource>();
		sound.gameObject.AddComponent<SetVolume>();
		Click();
		// Three 0.1 s frames of D must turn the nose from -x until forward.z is above 0.2.
		Host.KeyDown(KeyCode.D);  // the player steers right, from heading -x towards +z
		Host.Frames(3, 0.1f);
		Host.KeyUp(KeyCode.D);
		Assert.True(player.transform.forward.z > 0.2f);
		var enemy = Side(false)[0];
		Host.KeyDown(KeyCode.Escape);
		Host.Frame(0.1f);
		Host.KeyUp(KeyCode.Escape);
		Host.Frame(0.1f);
		// The position is taken only after the Escape press and release, so all five following
		// frames must leave it unmoved.
		Vector3 at = enemy.transform.position;
		Host.Frames(5, 0.1f);
		Assert.True(DogfightController.Paused);
		Assert.Equal(at, enemy.transform.position);
		Assert.Equal(0, animator.speed);
		Assert.True(sound.mute);
		Assert.True(SFXSpawn.Paused);
		Assert.True(dc.PauseMenu.gameObject.activeSelf);
	}

	[Fact]
	public void TheIntroOverlayShowsFlickersAndIsReadAloudTillTheClick()
	{
		Build("100");
		GetDogfightInfo.EnemyPlanes = 1;
		// Three 0.1 s frames into the intro, before any click.
		Host.Frames(3, 0.1f);
		Assert.Equal("Three enemy fighters ahead. Attack!", dc.ActiveTextObj.textObj.text);
		Assert.True(dc.TextCamController.CurrentFadeVar > 0);
		Assert.True(dc.overlayFlicker.renderer.enabled);
		Assert.True(dc.voiceOver.audio.isPlaying);
		Click();
		Assert.False(dc.voiceOver.audio.isPlaying);
		// Nine seconds after the click, the text is empty, the fade is back to zero and the text
		// camera object is switched off.
		Host.Frames(90, 0.1f);
		Assert.Equal("", dc.ActiveTextObj.textObj.text);
		Assert.Equal(0, dc.TextCamController.CurrentFadeVar);
		Assert.False(dc.TextCam.activeSelf);
	}

	[Fact]
	public void ThePlayersGunsPopTheEnemyBalloonAndWinABalloonBusting()
	{
		Build("130", "1");
		GetDogfightInfo.EnemyPlanes = 1;
		GetDogfightInfo.EnemyBalloons = 1;
		Host.Frame();
		Place(player, 0, 360, 0);
		// The balloon floats 200 ahead of the player and 3 to the side, at the same height, with
		// both facing +z.
		Place(Side(false, true)[0], 3, 360, 200);
		Click();
		Host.Frames(30, 0.1f);
		Assert.Equal(1, ScoreCalc.PlayerKills04);
		Assert.True(DogfightController.WasPlayerThatShotPlane);
		Assert.Equal(OutputStates.Victory, DogfightController.OutputState);
	}

	[Fact]
	public void LosingTheDefendedOrLettingTheEnemyPastFailsAndDowningTheBomberWins()
	{
		// Objective 1: the allies' balloon lost.
		Build("110", "1");
		GetDogfightInfo.EnemyPlanes = 1;
		GetDogfightInfo.AllyBalloons = 1;
		Host.Frame();
		Click();
		// Hit for 100 by a shooter other than PlayerShot.
		Side(true, true)[0].GotHit(100, "999");
		Host.Frame(0.1f);
		Assert.Equal(OutputStates.Failure, DogfightController.OutputState);
		Assert.Equal("The enemy got the better of us today.", DogfightController.OverlayText);

		// Objective 4: an enemy fighter behind the allies' lines.
		Build("140");
		GetDogfightInfo.EnemyPlanes = 1;
		Host.Frame();
		Click();
		// z -1600 lies past the allies' starting band of -1450 to -1250 from the first fact, and
		// yaw 180 keeps the enemy heading further along -z.
		Place(Side(false)[0], 0, 500, -1600, 180);
		Host.Frames(2, 0.1f);
		Assert.True(DogfightController.PlaneEsscaped);
		Assert.Equal(OutputStates.Failure, DogfightController.OutputState);

		// Objective 6: the escorted bomber shot down, the wingman's loss recorded.
		Build("160", "2");
		GetDogfightInfo.EnemyPlanes = 1;
		Host.Frame();
		Click();
		var allies = Side(true);
		// The player downs the wingman before the bomber falls, so the KIA and the reprimand are
		// recorded while the mission is still running.
		allies.Single(a => a.PlaneID == 2).GotHit(100, DestructableObject.PlayerShot);
		Assert.Equal("KIA", ScoreCalc.AllyStates);
		Assert.Equal(1, ScoreCalc.Playerrepromands);
		// The bomber is picked by skill 11, which the first fact shows belongs to the ally with
		// PlaneID 999.
		allies.Single(a => a.SkillIfAny == 11).GotHit(100, "999");
		Host.Frame(0.1f);
		Assert.True(DogfightController.DefendeeKilled);
		Assert.Equal(OutputStates.Failure, DogfightController.OutputState);

		// Objective 5: the enemy bomber escaping fails, downing it wins with other enemies left.
		Build("150");
		GetDogfightInfo.EnemyPlanes = 1;
		Host.Frame();
		Click();
		// The enemy bomber is likewise picked out by skill 11.
		var bomber = Side(false).Single(e => e.SkillIfAny == 11);
		Place(bomber, 0, 500, -1600, 180);
		Host.Frames(2, 0.1f);
		Assert.Equal(OutputStates.Failure, DogfightController.OutputState);
		// A fresh Build, because the run above has already ended in failure.
		Build("150");
		GetDogfightInfo.EnemyPlanes = 1;
		Host.Frame();
		Click();
		Side(false).Single(e => e.SkillIfAny == 11).GotHit(100, DestructableObject.PlayerShot);
		Host.Frame(0.1f);
		Assert.Equal(1, ScoreCalc.PlayerKills01);
		Assert.Equal(OutputStates.Victory, DogfightController.OutputState);
		// No wingman lost: the clean win, though an enemy is left.
		Assert.Equal("An unconfirmed victory.", DogfightController.OverlayText);
	}

	[Fact]
	public void TheTutorialBalloonIsThePlayersToPopAndWinningLeadsOn()
	{
		// The default mission "100" with the tutorial flag set spawns five allies, all with
		// PlaneID 999, and a single tutorial balloon.
		Build(tutorial: true);
		Host.Frame();
		Assert.Equal(5, Side(true).Length);
		Assert.All(Side(true), w => Assert.Equal(999, w.PlaneID));
		var balloon = (Balloon)Side(false, true).Single();
		Assert.True(balloon.BalloonTutorial);
		Assert.Equal("Training flight", DogfightController.OverlayText);
		Click();
		// A hit for 100 from another shooter leaves the tutorial balloon alive; only the
		// PlayerShot hit after it pops it.
		balloon.GotHit(100, "999");
		Assert.False(balloon.Dead);
		balloon.GotHit(100, DestructableObject.PlayerShot);
		Host.Frames(3, 0.1f);
		Assert.Equal(OutputStates.TutorialVictory, DogfightController.OutputState);
		Assert.Equal("Well done. On to the next lesson.", DogfightController.OverlayText);
		Click();
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("ZenraviaScenes", Loading.LoadingTarget);
	}

	[Fact]
	public void ThePlayersPlaneReportsLeavingTheMapJamsAndLandings()
	{
		// Android, so the click after ditching leads to the mobile flight log.
		Build("100", "1", platform: RuntimePlatform.Android);
		GetDogfightInfo.EnemyPlanes = 1;
		// Two jams are allowed; the second run-out of the jam countdown below makes the jam
		// permanent.
		player.JamsTillPermanent = 2;
		Host.Frame();
		Click();
		// At x 2600 facing +x the plane is past the map edge. One frame later the state is
		// AboutToTurn and the plane faces -x.
		Place(player, 2600, 500, 0, 90);
		Host.Frame(0.1f);
		Assert.Equal(OutputStates.AboutToTurn, DogfightController.OutputState);
		Assert.True(player.transform.forward.x < -0.9f);
		Click();
		Host.Frames(2, 0.1f);
		Assert.Equal(OutputStates.GamePlaying, DogfightController.OutputState);

		var guns = player.GetComponentInChildren<DogfightStandardGuns>();
		// A countdown of 2 runs out within the next 0.1 s frame and jams the guns.
		guns.gunJamCountDown = 2;
		Host.Frame(0.1f);
		Assert.Equal(OutputStates.GunJammed, DogfightController.OutputState);
		Assert.False(DogfightController.GunPermaJam);
		Click();
		Host.Frames(20, 0.1f);
		// Set again after the first jam has cleared; this second run-out is the one that makes it
		// permanent.
		guns.gunJamCountDown = 2;
		Host.Frames(2, 0.1f);
		Assert.True(DogfightController.GunPermaJam);
		Assert.Equal("The guns are jammed for good.", DogfightController.OverlayText);
		Click();
		Host.Frames(30, 0.1f);
		Assert.True(guns.gunJamCountDown > 900);

		// Touching down undamaged is ditching; on mobile the click goes to the flight log.
		player.transform.position = new Vector3(0, 1, 0);
		// One unit above the ground with the nose pitched 45 degrees down counts as touching down.
		// At full health that is a ditch.
		player.transform.rotation = Quaternion.Euler(45, 0, 0);
		Host.Frames(2, 0.1f);
		Assert.Equal(OutputStates.Ditch, DogfightController.OutputState);
		Assert.True(ScoreCalc.Ditched);
		Click();
		Assert.Equal("Mobile Menu", Application.loadedLevelName);
		Assert.Equal("Flight Log", MobileMenuManager.loadMenu);

		// Damaged, it is a forced landing: shot down, and the achievement.
		Build("100");
		GetDogfightInfo.EnemyPlanes = 1;
		Host.Frame();
		Click();
		// With health set to 5, the same touchdown counts as ShotDown rather than a ditch.
		CorePlayerPlane.Health = 5;
		player.transform.position = new Vector3(0, 1, 0);
		player.transform.rotation = Quaternion.Euler(45, 0, 0);
		Host.Frames(2, 0.1f);
		Assert.Equal(OutputStates.ShotDown, DogfightController.OutputState);
		Click();
		Assert.Equal("LAND_DAMAGED", PlayerPrefs.GetString("Achievements"));
		Assert.Equal("EndLvlScene", Application.loadedLevelName);
	}

	[Fact]
	public void ASoundTierPlaysNoMoreThanItsLimitUntilOneEnds()
	{
		Host.Reset();
		saveLoadSettings.currentSettingsData = new SettingsData();
		SFXSpawn.Paused = false;
		SFXSpawn.masterSFXVolume = 1;
		Host.Asset("Shot", new AudioClip { length = 1 });
		// Plays a tier's sound at the origin and returns how many AudioSources then exist, so an
		// unchanged count means the request was refused.
		System.Func<int, int> play = tier => { SFXSpawn.PlaySound(Vector3.zero, new[] { "Shot" }, tier, 1); return Object.FindObjectsOfType(typeof(AudioSource)).Length; };
		play(1);
		// Tier 1 already holds one sound, so a second tier-1 request leaves the count at 1, while
		// a tier-2 request still adds a source.
		Assert.Equal(1, play(1));
		Assert.Equal(2, play(2));
		Host.Frames(30);
		// After 30 frames the earlier sounds still play, so tier 1 refuses again and the count
		// stays at 2.
		Assert.Equal(2, play(1));
		Host.Frames(40);
		// After 70 frames in all, both earlier sources are gone and the new tier-1 sound is the
		// only one.
		Assert.Equal(1, play(1));
	}
}
