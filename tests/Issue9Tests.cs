/*
 * Exercises the strafing and bombing levels through the simulated host, and, in Issue17Tests, the
 * flight school lessons. Level resets the host and the statics a strafing level reads, then
 * creates a GameManager in a chosen state. Prefab registers a built object as a Resources asset,
 * and Target builds ground-target prefabs that Issue17Tests reuses. The facts cover truck lanes
 * and overtaking, the older truck AI, trains, turret speed by difficulty, reticules, intro and
 * pause input, layout serialization and grid snapping, and helper components. Fly and
 * ToTheFlightLog chain Issue6Tests helpers to brief a mission, play its level and open the flight
 * log it ends on.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Issue9Tests
{
	/// <summary>A strafing level: its game manager in the given state, a PC save with targets shown.</summary>
	static GameManager Level(GameState state)
	{
		// The reset comes before any static is set or object is made, so the GameManager created
		// below starts in a fresh scene.
		Host.Reset();
		Application.platform = RuntimePlatform.WindowsPlayer;
		GlobalVars.testingMobile = false;
		ZenraviaScenes.TutorialEngaged = false;
		saveLoadSettings.currentSettingsData = new SettingsData();
		// Targets true means reticules start shown, which the reticule fact toggles off and on.
		SaveLoadData.currentSaveData = new SaveAccount { Targets = true, Difficulty = 1 };
		// Left off here. TurretYaw turns it on and assigns the gun speeds itself.
		GameSettings.settingsLoaded = false;
		// The list is static and outlives each scene, so it is emptied for every new level.
		StrifeEnemyManager.currentEnemies.Clear();
		Diary.CurrentMissionStuff = "2001";
		var gm = new GameObject("GameManager").AddComponent<GameManager>();
		gm.gameState = state;
		return gm;
	}

	static GameObject Child(GameObject parent, string name, Vector3 local = default(Vector3))
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = local;
		return child;
	}

	static GameObject Prefab(string path, System.Action<GameObject> build)
	{
		// The object is returned and registered from a prefab copy, so the caller can register it
		// again under another path, as the artillery truck is.
		var go = new GameObject(path);
		build(go);
		Host.Asset(path, Scene.MakePrefab(go));
		return go;
	}

	[Fact]
	public void LevelTrucksSpawnOnTheirLanesInOrderAndOvertakeADeadTruck()
	{
		Level(GameState.GAME);
		GameObject truck = Prefab("Trucks/Truck", go => {
			var t = go.AddComponent<StrafeLoadTruck>();
			t.truckEnemy = go.AddComponent<BaseEnemy>();
			t.allowOverTaking = true;
			t.forwardPoint = Child(go, "Front", new Vector3(0, 0, 2)).transform;
			t.vehical = Child(go, "Body").transform;
		});
		Host.Asset("Trucks/Artillery Truck", truck);
		// One clip gives the trucks a sound, and the first assert expects every truck's source to
		// be playing.
		new GameObject("Sound").AddComponent<StrafeSoundManager>().soundClips = new[] { new AudioClip() };
		new GameObject("Level").AddComponent<LevelBlockManager>();
		var manager = new GameObject("Trucks").AddComponent<StrafeLoadTruckManager>();
		// Two frames for the level and the truck manager to set up the lanes and spawn the trucks.
		Host.Frames(2);
		var trucks = manager.currentTrucks;
		Assert.Equal(new[] { -4f, 0f, 0f, 4f }, trucks.Select(t => t.transform.position.x));
		Assert.Equal(new[] { 3, 2, 1, 0 }, trucks.Select(t => t.heldListIndex));
		Assert.All(trucks, t => Assert.True(t.GetComponent<AudioSource>().isPlaying));

		// trucks[2] is killed. 240 frames later it has not moved, while trucks[1], which shared
		// its lane at x 0, has swung to x -4 and passed more than 5 beyond it.
		trucks[2].truckEnemy.TakeDamage(100);
		float deadZ = trucks[2].transform.position.z;
		Host.Frames(240);
		Assert.Equal(deadZ, trucks[2].transform.position.z);
		Assert.Equal(-4f, trucks[1].transform.position.x, 2);
		Assert.True(trucks[1].transform.position.z > deadZ + 5);
	}

	[Fact]
	public void ATruckInTheLowestLaneStopsBehindADeadOneOrOvertakesItInTheLaneBeside()
	{
		// Runs the same setup without and then with overtaking. The lanes are at x 0 and x 4, so x
		// 0 is the lowest and x 4 is the only lane beside it.
		foreach (bool overtake in new[] { false, true })
		{
			Level(GameState.GAME);
			var manager = new GameObject("Trucks").AddComponent<StrafeLoadTruckManager>();
			manager.truckLanes.Add(new Vector3(0, 0, 0));
			manager.truckLanes.Add(new Vector3(4, 0, 0));
			// Set by hand, because no LevelBlockManager is made here to set it.
			LevelBlockEnableManager.setupCompleate = true;
			// Both trucks start at x 1, between the lanes, at z 10 and z 0, so trucks[1] follows
			// trucks[0]. After one frame it has settled onto the x 0 lane.
			StrafeLoadTruck[] trucks = new[] { 10f, 0f }.Select(z => {
				var go = new GameObject("Truck");
				go.transform.position = new Vector3(1, 0, z);
				var t = go.AddComponent<StrafeLoadTruck>();
				t.truckEnemy = go.AddComponent<BaseEnemy>();
				t.allowOverTaking = overtake;
				t.forwardPoint = Child(go, "Front", new Vector3(0, 0, 2)).transform;
				t.vehical = Child(go, "Body").transform;
				return t;
			}).ToArray();
			Host.Frame();
			Assert.Equal(0f, trucks[1].transform.position.x);
			trucks[0].truckEnemy.TakeDamage(100);
			Host.Frames(2);
			// Read two frames after the kill. Without overtaking, this z must not change
			// afterwards.
			float z = trucks[1].transform.position.z;
			// Overtaking needs the longer run: by then the follower is on x 4 and past z 15, five
			// beyond the wreck's starting z of 10.
			Host.Frames(overtake ? 240 : 30);
			Assert.Equal(!overtake, trucks[1].stopMovement);
			if (overtake)
			{
				Assert.Equal(4f, trucks[1].transform.position.x, 2);
				Assert.True(trucks[1].transform.position.z > 15);
			}
			else Assert.Equal(z, trucks[1].transform.position.z);
		}
	}

	[Fact]
	public void OlderTruckAiTakesTheFirstClearLaneWhenItsLaneIsBlocked()
	{
		Level(GameState.GAME);
		var manager = new GameObject("Lanes").AddComponent<StrafeTruckManager>();
		// Lanes at x 0 and x 4. Both trucks start in lane 0, with trucks[1] 4 units behind
		// trucks[0].
		manager.lanes = new[] { new GameObject("Lane0").transform, new GameObject("Lane1").transform };
		manager.lanes[1].position = new Vector3(4, 0, 0);
		StrafeTruck[] trucks = new[] { 4f, 0f }.Select(z => {
			var go = new GameObject("Truck");
			go.transform.position = new Vector3(0, 0, z);
			var t = go.AddComponent<StrafeTruck>();
			t.laneNumber = 0;
			t.enemyManager = go.AddComponent<BaseEnemy>();
			// The turn curve rises from 0 to 1 by time 0.5.
			t.turnCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1));
			return t;
		}).ToArray();
		// Health is zeroed directly rather than through damage. The dead front truck must stay at
		// z 4 while the one behind moves to lane 1 at x 4.
		trucks[0].enemyManager.health = 0;
		Host.Frames(70);
		Assert.Equal(1, trucks[1].GetCurrentLane());
		Assert.Equal(4f, trucks[1].transform.position.x, 3);
		Assert.Equal(4f, trucks[0].transform.position.z);
	}

	[Fact]
	public void TheEnginePullsItsCarsAndATrainDiesOnceWithFireDeadModelAndNoSmoke()
	{
		Level(GameState.INTRO);
		Prefab("Truck Fire", go => { });
		Prefab("Truck Exploasion", go => { });
		var engine = new GameObject("Engine").AddComponent<StrafeTrainEngineMovement>();
		// The engine moves at 6 along z and reaches the loco and then the car through the next
		// links.
		engine.velocity = new Vector3(0, 0, 6);
		var loco = new GameObject("Loco");
		var car = new GameObject("Car");
		// The car starts 10 behind. After 60 frames the loco is at z 6 and the car at z -4, both
		// shifted by the same 6, so the gap holds.
		car.transform.position = new Vector3(0, 0, -10);
		engine.next = loco.AddComponent<BaseStrafeTrainMovement>();
		engine.next.next = car.AddComponent<BaseStrafeTrainMovement>();
		// The train is made the primary target before its enemy exists, and the tally at the end
		// must count it once.
		ScoreCalcStrafing.SetPrimary(LevelLayoutData.EnemyTypes.TRAIN);
		var enemy = loco.AddComponent<StrafeTrainEnemy>();
		enemy.enemyType = LevelLayoutData.EnemyTypes.TRAIN;
		enemy.trainMover = engine;
		enemy.deathAttachmentPointA = Child(loco, "FirePoint").transform;
		var models = enemy.liveDeathSwitch = loco.AddComponent<EnemyLiveDeadSwitch>();
		models.liveModel = Child(loco, "Live");
		models.deadModel = Child(loco, "Dead");
		var smoke = enemy.smokeController = loco.AddComponent<StrafeStopSmoke>();
		smoke.smokeSystems = new[] { Child(loco, "Smoke").AddComponent<ParticleSystem>() };
		Host.Frames(60);
		Assert.Equal(6f, loco.transform.position.z, 3);
		Assert.Equal(-4f, car.transform.position.z, 3);
		Assert.True(smoke.smokeSystems[0].isPlaying);
		Assert.False(models.deadModel.activeSelf);

		// Three hits of 60 in all. After the first the fire point is still empty; after all three,
		// exactly one fire and one explosion hang from it, so further hits never repeat the death.
		enemy.TakeDamage(60);
		Assert.Equal(0, enemy.deathAttachmentPointA.childCount);
		enemy.TakeDamage(60);
		enemy.TakeDamage(60);
		Host.Frames(30);
		Assert.Equal(new[] { "Truck Fire(Clone)", "Truck Exploasion(Clone)" }, enemy.deathAttachmentPointA.Cast<Transform>().Select(t => t.name));
		// Still at z 6: the dead train has stopped the engine.
		Assert.Equal(6f, loco.transform.position.z, 3);
		Assert.False(smoke.smokeSystems[0].isPlaying);
		Assert.True(models.deadModel.activeSelf);
		Assert.False(models.liveModel.activeSelf);
		// The strafing tally counts the train once, and its death once.
		Assert.Equal(1, ScoreCalcStrafing.GetTotalInt(LevelLayoutData.EnemyTypes.TRAIN));
		Assert.Equal(1, ScoreCalcStrafing.GetHitsInt(LevelLayoutData.EnemyTypes.TRAIN));
	}

	static float TurretYaw(int difficulty, GameState state)
	{
		// Builds a level in the given state at this difficulty, with a player aiming 20 along +x
		// and a flatbed turret at the origin facing +z, and returns the root's world yaw (0 to
		// 360) after 10 frames.
		Level(state);
		SaveLoadData.currentSaveData.Difficulty = difficulty;
		GameSettings.settingsLoaded = true;
		// Min and max are set equal, so the gun speed is exactly 1 on easy and 4 on hard.
		GameSettings.strafeSmallTurretEasyMinGunSpeedFloat = GameSettings.strafeSmallTurretEasyMaxGunSpeedFloat = 1;
		GameSettings.strafeSmallTurretHadMinGunSpeedFloat = GameSettings.strafeSmallTurretHardMaxGunSpeedFloat = 4;
		new GameObject("Level").AddComponent<LevelBlockManager>();
		var player = new GameObject("Player").AddComponent<StrafePlayerControl>();
		// The aim point lies 90 degrees of yaw away from the turret's starting +z heading.
		player.playerTargetPos = Child(player.gameObject, "Aim", new Vector3(20, 0, 0)).transform;
		var turret = new GameObject("Turret").AddComponent<FlatbedTurretAngleController>();
		turret.turretManager = turret.gameObject.AddComponent<BaseEnemy>();
		turret.turretRoot = Child(turret.gameObject, "Root").transform;
		turret.gunRoot = Child(turret.turretRoot.gameObject, "Gun").transform;
		Host.Frames(10);
		return turret.turretRoot.eulerAngles.y;
	}

	[Fact]
	public void TurretsTurnTowardThePlayerFasterOnHardAndNotWhilePaused()
	{
		float easy = TurretYaw(0, GameState.GAME);
		float hard = TurretYaw(2, GameState.GAME);
		// Over the same ten frames, easy turns past 1 degree, hard turns at least a degree
		// further, and neither reaches the 90 degrees of the aim point. In INTRO the turret does
		// not turn at all.
		Assert.True(easy > 1 && hard > easy + 1 && hard < 90, easy + " " + hard);
		Assert.Equal(0f, TurretYaw(2, GameState.INTRO));
	}

	[Fact]
	public void ReticulesFollowSpinPauseHideAndFadeWithTheirEnemy()
	{
		GameManager gm = Level(GameState.GAME);
		new GameObject("Player").AddComponent<StrafePlayerControl>();
		new GameObject("Reticules").AddComponent<ReticuleManager>();
		var truck = new GameObject("Truck");
		// The reticule starts as a child of the truck. After setup its parent is cleared, yet it
		// still follows the truck's position.
		var ret = Child(truck, "Reticule").AddComponent<GroundTargetReticle>();
		ret.target = Child(ret.gameObject, "Ring").transform;
		ret.targetRenderer = ret.target.gameObject.AddComponent<Renderer>();
		ret.spinSpeed = 90;
		var enemy = truck.AddComponent<BaseEnemy>();
		Host.Frames(3);
		Assert.Null(ret.transform.parent);
		truck.transform.position = new Vector3(0, 0, 10);
		Host.Frame();
		Assert.Equal(10f, ret.transform.position.z);
		float spin = ret.target.eulerAngles.y;
		Assert.True(spin > 0);

		// The pause is set on the manager directly rather than through input, and the spin must
		// freeze.
		gm.gameState = GameState.PAUSED;
		Host.Frames(3);
		Assert.Equal(spin, ret.target.eulerAngles.y);
		var toggle = new GameObject("Toggle").AddComponent<StrafeDogfightPauseReticuleToggleAction>();
		// The toggle reads the save's Targets flag to hide or show the reticules.
		SaveLoadData.currentSaveData.Targets = false;
		toggle.OnAction();
		Assert.False(ret.gameObject.activeSelf);
		SaveLoadData.currentSaveData.Targets = true;
		toggle.OnAction();
		Assert.True(ret.gameObject.activeSelf);

		gm.gameState = GameState.GAME;
		// Killed in play, the reticule fades: partly transparent after 10 frames, and switched off
		// 30 frames after that.
		enemy.TakeDamage(100);
		Host.Frames(10);
		float alpha = ret.targetRenderer.material.color.a;
		Assert.True(alpha > 0 && alpha < 1, "alpha " + alpha);
		Host.Frames(30);
		Assert.False(ret.gameObject.activeSelf);
	}

	[Fact]
	public void IntroContinueStartsPlayAndThePauseKeyPausesAndResumes()
	{
		GameManager gm = Level(GameState.INTRO);
		new GameObject("Input").AddComponent<BindingTest>();
		var player = new GameObject("Player").AddComponent<StrafePlayerControl>();
		new GameObject("Continue").AddComponent<StrafeGrainScreenContinueAction>();
		Host.Frame();
		Assert.Same(player.transform, gm.playerTrans);
		// Holds a key for one frame, then releases it over the next.
		System.Action<KeyCode> press = key => { Host.KeyDown(key); Host.Frame(); Host.KeyUp(key); Host.Frame(); };
		// Escape does nothing in the intro. Return, through the continue action, starts play, and
		// after that Escape toggles pause.
		press(KeyCode.Escape);
		Assert.Equal(GameState.INTRO, gm.gameState);
		press(KeyCode.Return);
		Assert.Equal(GameState.GAME, gm.gameState);
		press(KeyCode.Escape);
		Assert.Equal(GameState.PAUSED, gm.gameState);
		press(KeyCode.Escape);
		Assert.Equal(GameState.GAME, gm.gameState);
	}

	[Fact]
	public void ALayoutSavedAsXmlIsReadBackAndBuiltOnTheGrid()
	{
		Level(GameState.GAME);
		var layout = new LevelLayoutData();
		layout.vehicleLaneLocations.Add(new Vector3(-4, 0, 0));
		layout.data.Add(new LevelLayoutData.ObjectData { itemIdentifier = "Blocks/Wall", snapToGrid = true, position = new Vector3(5, 0, 9),
			rotation = Quaternion.identity, scale = new Vector3(1, 1, 1), targetSize = new Vector3(10, 3, 4) });
		// Round trip through both serializers on one file: Serialization writes it,
		// JSSerialization reads and rewrites it, and Serialization reads it again, so the two must
		// agree on the format, targetSize included.
		string path = Path.GetTempFileName();
		Serialization.Serialize(layout, path);
		var back = (LevelLayoutData)JSSerialization.Deserialize(new LevelLayoutData(), path);
		JSSerialization.Serialize(back, path);
		Assert.Equal(new Vector3(10, 3, 4), Serialization.Deserialize<LevelLayoutData>(path).data[0].targetSize);
		// The rewritten text is registered as a level asset before the temporary file is deleted.
		Host.Asset("Level Files/StrafingLevel2", new TextAsset { text = File.ReadAllText(path) });
		File.Delete(path);
		GameObject wall = Prefab("Blocks/Wall", go => go.AddComponent<SnapToGridObject>());
		Diary.CurrentMissionStuff = "2002";
		// Cleared, so the assert below shows the new manager setting it.
		LevelBlockEnableManager.setupCompleate = false;
		var blocks = new GameObject("Level").AddComponent<LevelBlockManager>();
		Host.Frame();
		Assert.True(LevelBlockEnableManager.setupCompleate);
		Assert.Equal(layout.vehicleLaneLocations, blocks.truckLaneData);
		Transform built = Object.FindObjectOfType<SnapToGridObject>().transform;
		// Placed at (5, 0, 9) with target size (10, 3, 4), the block is built snapped to (4, 0, 8)
		// and scaled to (12, 4, 4).
		Assert.Equal(new Vector3(4, 0, 8), built.position);
		Assert.Equal(new Vector3(12, 4, 4), built.localScale);
	}

	[Fact]
	public void TheShippedLevelNamesItsInfoFileAndTheirTargetsAgree()
	{
		Host.Reset();
		// Reads the real StrafingLevel1 asset. Its levelInfoFileName names a pipe-separated file
		// whose first field must match the primary target and whose remaining fields must match
		// the secondary targets in order.
		var layout = Serialization.RawDeserialize<LevelLayoutData>(((TextAsset)Resources.Load("Level Files/StrafingLevel1")).text);
		string[] info = ((TextAsset)Resources.Load("Level Files/" + layout.levelInfoFileName)).text.Split('|');
		Assert.Equal(info[0], layout.primaryTarget.ToString());
		Assert.Equal(info.Skip(1), layout.secondaryTargets.Select(t => t.ToString()));
		Assert.Equal(3, layout.vehicleLaneLocations.Count);
	}

	[Fact]
	public void MarkersReportRemovalMoveTheirPairAndFilesAreRenumbered()
	{
		Host.Reset();
		var lane = new GameObject("Lane").AddComponent<LaneLocationMarker>();
		GameObject removed = null;
		lane.removeCallBack = go => removed = go;
		var pos = new GameObject("Pos").AddComponent<AutoMovePosNegPoints>();
		pos.negPos = new GameObject("Neg").transform;
		// The marker sits at (5, 0, 5). After a frame its pair point has moved to the mirror
		// point, (-5, 0, -5).
		pos.transform.localPosition = new Vector3(5, 0, 5);
		string dir = Directory.CreateTempSubdirectory().FullName + "/";
		File.WriteAllText(dir + "shot1.wav", "a");
		File.WriteAllText(dir + "shot2.wav", "b");
		var files = new GameObject("Files").AddComponent<FileNumberAjuster>();
		// Both paths point to the same temporary folder, so the two files are renumbered in place,
		// ending as shot6 and shot7.
		files.originalPath = files.targetPath = dir;
		files.fileIDShort = "shot";
		files.startNumber = 1;
		files.endNumber = 3;
		Host.Frame();
		// Unity's Destroy takes effect at the end of the frame, so the removal callback is checked
		// after the next frame.
		Object.Destroy(lane.gameObject);
		Host.Frame();
		Assert.Same(lane.gameObject, removed);
		Assert.Equal(new Vector3(-5, 0, -5), pos.negPos.localPosition);
		Assert.Equal(new[] { "shot6.wav", "shot7.wav" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
		Directory.Delete(dir, true);
	}

	/// <summary>A ground target prefab of this type under this path: a box the rounds hit, on a truck when it drives.</summary>
	internal static void Target(string path, LevelLayoutData.EnemyTypes type, bool truck = true)
	{
		// Every target gets a 2x2x4 box and a BaseEnemy of the given type. Only trucks also get a
		// StrafeLoadTruck, with a front point 2 ahead and a body child.
		Prefab(path, go => {
			go.AddComponent<BoxCollider>().size = new Vector3(2, 2, 4);
			var enemy = go.AddComponent<BaseEnemy>();
			enemy.enemyType = type;
			if (!truck) return;
			var t = go.AddComponent<StrafeLoadTruck>();
			t.truckEnemy = enemy;
			t.forwardPoint = Child(go, "Front", new Vector3(0, 0, 2)).transform;
			t.vehical = Child(go, "Body").transform;
		});
	}

	/// <summary>The mission in hand briefed on the mobile menus, then its level (with the prefabs made by targets) as the scene holds it, in play.</summary>
	static StrafePlayerControl Fly(int mission, System.Action targets)
	{
		// The target prefabs are registered right after Start, before any level object below is
		// created.
		Issue6Tests.Start(mission);
		targets();
		// Mobile testing is switched on, and ToTheFlightLog expects the run to end in the Mobile
		// Menu scene.
		GlobalVars.testingMobile = true;
		StrifeEnemyManager.currentEnemies.Clear();
		var brief = Issue6Tests.Menu<MissionBrifingHandle>("Brief");
		brief.flightGroupText = brief.secondaryTargetsText = Issue6Tests.Text();
		// The briefing's two text fields share one text object.
		brief.StartMenu();
		new GameObject("Input").AddComponent<BindingTest>();
		// The manager starts straight in GAME, so no intro has to be continued.
		new GameObject("GameManager").AddComponent<GameManager>().gameState = GameState.GAME;
		new GameObject("Level").AddComponent<LevelBlockManager>();
		new GameObject("Trucks").AddComponent<StrafeLoadTruckManager>();
		return new GameObject("Player").AddComponent<StrafePlayerControl>();
	}

	/// <summary>Frames until the level asks for its next scene; that scene's flight log, opened.</summary>
	static FlightLogMenuHandle ToTheFlightLog()
	{
		// Stops at the first scene load. The 2000-frame cap makes a run that never ends fail on
		// the assert below instead of hanging.
		for (int i = 0; i < 2000 && Application.loadedLevelName == ""; i++) Host.Frame();
		Assert.Equal("Mobile Menu", Application.loadedLevelName);
		var log = Issue6Tests.FlightLog();
		// The rounds and bombs-carried text fields are given before Menus opens the log.
		log.strafeRoundsText = Issue6Tests.Text(); log.bombingBombsCarried = Issue6Tests.Text();
		Issue6Tests.Menus(log);
		return log;
	}

	[Fact]
	public void AStrafingRunWaitsOutTheIntroThenFiresHitsAndDestroysTrucksAndTheFlightLogShowsIt()
	{
		StrafePlayerControl plane = Fly(2, () => {
			Target("Trucks/Truck", LevelLayoutData.EnemyTypes.TRUCK);
			Target("Trucks/Artillery Truck", LevelLayoutData.EnemyTypes.TRUCK_ARTILLERY);
			Target("Trucks/Medic Truck", LevelLayoutData.EnemyTypes.TRUCK_MEDIC);
		});
		// The intro is forced after Fly. Space held for 30 frames must neither move the plane from
		// (0, 10, 0) nor fire a shot.
		GameManager.GetInstance().gameState = GameState.INTRO;
		Host.KeyDown(KeyCode.Space);
		Host.Frames(30);
		Assert.Equal(new Vector3(0, 10, 0), plane.transform.position);
		Assert.Equal(0, ScoreCalcStrafing.totalShots);
		// Continuing leaves the intro with Space still held down from above.
		GameManager.GetInstance().FlickScreenContinue();
		FlightLogMenuHandle log = ToTheFlightLog();
		Assert.True(plane.transform.position.z >= 400);
		Assert.Equal("172", log.strafeRoundsText.text);
		Assert.Equal("8%", log.strafeRoundsHit.text);
		Assert.Equal("Reprimanded", log.strafePilotStatus.text);
		Assert.Equal(new[] { "Trucks (3)" }, Issue6Tests.Rows(log.strafePrimaryListRoot, i => i.nameText));
		Assert.Equal(new[] { "2" }, Issue6Tests.Rows(log.strafePrimaryListRoot, i => i.killsText));
		Assert.Equal(1, ScoreCalcStrafing.GetHitsInt(LevelLayoutData.EnemyTypes.TRUCK_MEDIC));
		Assert.Equal(1, SaveLoadData.currentSaveData.characters[0].Missions);
	}

	[Fact]
	public void ABombingRunDropsItsBombsOnItsTargetsAndTheFlightLogShowsThem()
	{
		StrafePlayerControl plane = Fly(4, () => {
			Target("Targets/Command Post", LevelLayoutData.EnemyTypes.BUILDING, false);
			Target("Trains/Train", LevelLayoutData.EnemyTypes.TRAIN, false);
		});
		// Each bomb falls for a second and lands 20 ahead: at the command post (z 100), the train
		// (z 200), then on open ground; the fifth press finds no bomb left.
		foreach (float z in new[] { 80f, 180f, 240f, 250f, 260f })
		{
			while (plane.transform.position.z < z) Host.Frame();
			Host.KeyDown(KeyCode.E); Host.Frame(); Host.KeyUp(KeyCode.E);
		}
		// D held for 30 frames moves the plane 5 to the side.
		Host.KeyDown(KeyCode.D);
		Host.Frames(30);
		Host.KeyUp(KeyCode.D);
		Assert.Equal(5f, plane.transform.position.x, 2);
		FlightLogMenuHandle log = ToTheFlightLog();
		// Five presses, but only four bombs dropped: the fifth press finds none left.
		Assert.Equal("4", log.bombingBombsDropped.text);
		Assert.Equal("4", log.bombingBombsCarried.text);
		Assert.Equal(new[] { "Yes" }, Issue6Tests.Rows(log.bombingPrimaryListRoot, i => i.killsText));
		Assert.Equal(new[] { "Train(1)" }, Issue6Tests.Rows(log.bombingeSecondaryListRoot, i => i.nameText));
		Assert.Equal(new[] { "1" }, Issue6Tests.Rows(log.bombingeSecondaryListRoot, i => i.killsText));
		Assert.False(ZenraviaScenes.NewFailedMiss);
		Assert.Equal(1, SaveLoadData.currentSaveData.characters[0].Missions);
	}
}

/// <summary>
/// The flight school facts change Application.platform, so Dispose puts it back to WindowsPlayer
/// after each one.
/// </summary>
public class Issue17Tests : System.IDisposable
{
	public void Dispose() { Application.platform = RuntimePlatform.WindowsPlayer; }

	/// <summary>Flight school on this platform after its dogfight lesson, no mission briefed: the lessons' targets made, and the loading
	/// scene and the two lesson scenes built as they load.</summary>
	static PilotRecord FlightSchool(RuntimePlatform platform)
	{
		// The wings and completed tutorials are reset and saved after Start, so it is the lessons
		// below that must award the wings.
		PilotRecord pilot = Issue6Tests.Start();
		pilot.Wings = false;
		SaveLoadData.currentSaveData.TutorialsComplete = 0;
		SaveLoadData.SaveCurrentData();
		ZenraviaScenes.TutorialEngaged = true;
		Diary.CurrentMissionStuff = null;
		Application.platform = platform;
		GlobalVars.testingMobile = false;
		Issue9Tests.Target("Trucks/Truck", LevelLayoutData.EnemyTypes.TRUCK);
		Issue9Tests.Target("Trucks/Artillery Truck", LevelLayoutData.EnemyTypes.TRUCK_ARTILLERY);
		Issue9Tests.Target("Trucks/Medic Truck", LevelLayoutData.EnemyTypes.TRUCK_MEDIC);
		Issue9Tests.Target("Targets/Command Post", LevelLayoutData.EnemyTypes.BUILDING, false);
		Issue9Tests.Target("Trains/Train", LevelLayoutData.EnemyTypes.TRAIN, false);
		// Builds each scene's objects as it loads: a Loading component for the loading scene, a
		// full level for the two lesson scenes, and nothing for any other scene.
		Host.SceneLoaded = scene => {
			if (scene == "Loading") new GameObject("Loading").AddComponent<Loading>();
			if (scene != "StrafeTest" && scene != "Bombing") return;
			StrifeEnemyManager.currentEnemies.Clear();
			new GameObject("Input").AddComponent<BindingTest>();
			new GameObject("GameManager").AddComponent<GameManager>().gameState = GameState.GAME;
			new GameObject("Level").AddComponent<LevelBlockManager>();
			new GameObject("Trucks").AddComponent<StrafeLoadTruckManager>();
			new GameObject("Player").AddComponent<StrafePlayerControl>();
		};
		return pilot;
	}

	/// <summary>Through the loading scene to this lesson, in play; frames until it asks for its next scene, which is returned.</summary>
	static string Fly(string lesson, System.Action inPlay)
	{
		// Three frames for the loading scene to pass on to the lesson.
		Host.Frames(3);
		Assert.Equal(lesson, Application.loadedLevelName);
		inPlay();
		// Returns the first scene loaded after the lesson, or the lesson's own name if 2000 frames
		// pass without one.
		for (int i = 0; i < 2000 && Application.loadedLevelName == lesson; i++) Host.Frame();
		return Application.loadedLevelName;
	}

	static void BombTheCommandPost()
	{
		// From the bombing fact, a bomb dropped at z 80 lands on the command post at z 100.
		Transform plane = GameManager.GetInstance().playerTrans;
		while (plane.position.z < 80) Host.Frame();
		Host.KeyDown(KeyCode.E); Host.Frame(); Host.KeyUp(KeyCode.E);
	}

	[Fact]
	public void OnMobileTheLessonsAfterTheDogfightEndOnTheCommandersPageAndGiveTheWings()
	{
		PilotRecord pilot = FlightSchool(RuntimePlatform.Android);
		// No to retrying the lost dogfight lesson: the strafing lesson, won once its trucks are destroyed.
		new GameObject("No").AddComponent<MobileZenraviaYesNoAction>().OnAction();
		Assert.Equal("Mobile Menu", Fly("StrafeTest", () => {
			// Only plain trucks are killed; the artillery and medic trucks are left alive, and
			// that is enough to win.
			foreach (StrafeLoadTruck truck in Object.FindObjectOfType<StrafeLoadTruckManager>().currentTrucks)
				if (truck.truckEnemy.enemyType == LevelLayoutData.EnemyTypes.TRUCK) truck.truckEnemy.TakeDamage(100);
		}));
		Assert.Equal("Zenravia Page", MobileMenuManager.loadMenu);
		var zen = Issue6Tests.Menu<ZenraviaMenuHandle>("Zenravia Page");
		zen.continueButton = new GameObject("Continue");
		zen.yesNoButtons = new GameObject("Yes No");
		zen.zenraviaStoryText = Issue6Tests.Text();
		var m = Issue6Tests.Menus(zen, Issue6Tests.Menu<MobileMenuHandle>("Flight School"));
		Assert.True(zen.continueButton.activeSelf);
		Assert.Equal("Well done. On to the next lesson.", zen.zenraviaStoryText.text);
		var go = new GameObject("Go").AddComponent<ZenraviaContinueAction>();
		go.menuManager = m;
		go.OnAction();

		// The bombing lesson, lost with no bomb dropped; No ends flight school.
		Assert.Equal("Mobile Menu", Fly("Bombing", () => { }));
		m = Issue6Tests.Menus(zen = Issue6Tests.Menu<ZenraviaMenuHandle>("Zenravia Page"), Issue6Tests.Menu<MobileMenuHandle>("Flight School"));
		zen.yesNoButtons = new GameObject("Yes No");
		zen.StartMenu();
		Assert.True(zen.yesNoButtons.activeSelf);
		var no = new GameObject("No").AddComponent<MobileZenraviaYesNoAction>();
		no.menuManager = m;
		no.OnAction();
		// No leads to the Flight School menu. The wings are granted, with no mission counted.
		Assert.Equal("Flight School", Issue6Tests.Shown(m));
		Assert.True(SaveLoadData.currentSaveData.characters[0].Wings);
		Assert.Equal(0, SaveLoadData.currentSaveData.characters[0].Missions);
	}

	[Fact]
	public void OnPcTheLessonsEndInTheCommandersSceneAndFlightSchoolEndsAfterTheBombing()
	{
		PilotRecord pilot = FlightSchool(RuntimePlatform.WindowsPlayer);
		// Yes on the extra-missions action starts the lessons.
		var next = new GameObject("Yes").AddComponent<ExtraMissions>();
		next.OnAction();
		// The strafing lesson, lost with no round fired: No to retrying it.
		Assert.Equal("Loading", Fly("StrafeTest", () => { }));
		Host.Frame();
		Assert.Equal("ZenraviaScenes", Application.loadedLevelName);
		Assert.False(ZenraviaScenes.WinLose);
		var retry = new GameObject("No").AddComponent<RetryTutorial>();
		retry.MenuTarg = retry.gameObject.AddComponent<ZenraviaScenes>();
		// No to retrying the lost strafing lesson moves on to the bombing lesson.
		retry.saveMenuTask = RetryTutorial.SaveMenuTasks.No;
		retry.OnAction();

		Assert.Equal("Loading", Fly("Bombing", BombTheCommandPost));
		Host.Frame();
		Assert.Equal("ZenraviaScenes", Application.loadedLevelName);
		Assert.True(ZenraviaScenes.WinLose);
		// Yes after the won bombing lesson goes to the main menu, and flight school ends with the
		// wings.
		next = new GameObject("Yes").AddComponent<ExtraMissions>();
		next.OnAction();
		Host.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(pilot.Wings);
		Assert.Equal(0, pilot.Missions);
	}
}
