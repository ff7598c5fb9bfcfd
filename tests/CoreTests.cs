/*
 * Drives small scene components with Host frames and checks what each one leaves behind. The
 * components are the two-step level load through the loading scene, a follower that copies its
 * target's pose, the level, quality, sleep and back-key helpers, and objects kept, spawned or
 * removed per platform. Each test calls Host.Reset and sets the static flags and level name the
 * components read before it creates them, because the components act on their first frame.
 */
using UnityEngine;
using Xunit;

public class CoreTests
{
	[Fact]
	public void LoadLevelShowsTheLoadingSceneThenLoadsTheTargetOnce()
	{
		Host.Reset();
		Loading loader = null;
		// The Loading component is created only when the "Loading" scene is reported loaded, so
		// the hook keeps it for the direct Update calls below.
		Host.SceneLoaded = level => { if (level == "Loading") loader = new GameObject("Loader").AddComponent<Loading>(); };
		Loading.LoadLevel("DiaryNew");
		Host.Frame();
		Assert.Equal("Loading", Application.loadedLevelName);

		loader.Update();
		AsyncOperation first = loader.async;
		loader.Update();
		Assert.NotNull(first);
		// A second Update keeps the same AsyncOperation, so the target level is requested only
		// once.
		Assert.Same(first, loader.async);
		Host.Frame();
		Assert.Equal("DiaryNew", Application.loadedLevelName);
	}

	[Fact]
	public void FollowTransformTakesItsTargetsPlaceAndTurn()
	{
		Host.Reset();
		var target = new GameObject("Target").transform;
		target.position = new Vector3(1, 2, 3);
		target.rotation = Quaternion.Euler(0, 90, 0);
		var follower = new GameObject("Follower").AddComponent<FollowTransform>();
		follower.transformToFollow = target;
		Host.Frame();
		Assert.Equal(target.position, follower.transform.position);
		// Rotations are compared through their forward vectors within a tolerance, because equal
		// turns can differ slightly as floats.
		Assert.True(Vector3.Distance(target.forward, follower.transform.forward) < 1e-3f);
	}

	[Fact]
	public void SceneHelpersFollowLevelQualityAndBackButton()
	{
		Host.Reset();
		Application.isQuitting = false;
		Application.loadedLevelName = "DogfightPrefabTest";
		QualitySettings.SetQualityLevel(3);
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		var df = new GameObject("DF").AddComponent<HideifDF>().gameObject;
		var shadows = new GameObject("Shadows");
		// The object is inactive while the component is added, so shadowQualitySettings is filled
		// in before the component wakes on reactivation. The list holds the current quality
		// level's name, so the object ends up deactivated.
		shadows.SetActive(false);
		shadows.AddComponent<DeactivateObjectWhenShadowsOn>().shadowQualitySettings = new[] { "Fast", QualitySettings.names[3] };
		shadows.SetActive(true);
		new GameObject("Sleep").AddComponent<SetSleepTimeOut>();
		new GameObject("Back").AddComponent<CloseOnBackButton>();
		Host.Frame();
		// A destroyed Unity object compares false, so this checks that HideifDF removed its own
		// object in the level named above.
		Assert.False(df);
		Assert.False(shadows.activeSelf);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.False(Application.isQuitting);

		Host.KeyDown(KeyCode.Escape);
		Host.Frame();
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void PlatformObjectsAreKeptOrRemovedPerDevice()
	{
		foreach (bool mobile in new[] { true, false })
		{
			Host.Reset();
			GlobalVars.testingMobile = false;
			GlobalVars.DebugMode = false;
			GlobalVars.isAndroidConsole = mobile;
			Application.platform = mobile ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer;
			var spawner = new GameObject("Spawner");
			var target = new GameObject("Target");
			// Same deferral as above: both components get their prefabs and target before they
			// wake.
			spawner.SetActive(false);
			var spawn = spawner.AddComponent<InstantiateObjectsPlatfomDependant>();
			spawn.PCObject = Scene.MakePrefab(new GameObject("PC"));
			spawn.mobileObject = Scene.MakePrefab(new GameObject("Mobile"));
			var destroy = spawner.AddComponent<DestroyObjectOnPlatform>();
			destroy.target = target;
			destroy.destroyOn = buildDevices.Mobile;
			spawner.SetActive(true);
			var hideOnMobile = new GameObject("HideOnMobile").AddComponent<HideOnMobile>().gameObject;
			var debugOnly = new GameObject("DebugOnly").AddComponent<HideifNotDebug>().gameObject;
			var console = new GameObject("Console").AddComponent<HideOnAndroidConsole>().gameObject;
			Host.Frame();
			Assert.Equal(mobile, GameObject.Find("Mobile(Clone)") != null);
			Assert.Equal(!mobile, GameObject.Find("PC(Clone)") != null);
			Assert.False(spawner);
			Assert.Equal(!mobile, (bool)target);
			Assert.Equal(!mobile, (bool)hideOnMobile);
			Assert.False(debugOnly);
			// HideOnAndroidConsole only deactivates its object, so activeSelf is checked here
			// rather than whether the object still exists.
			Assert.Equal(!mobile, console.activeSelf);
		}
	}
}
