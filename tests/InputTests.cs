/*
 * Exercises the input layer with simulated keys, pad axes, mouse, touches and tilt. It covers
 * bindings and their defaults, capturing a new binding, the merged GetInput values, the on-screen
 * stick and buttons, cursor locking, the caller and action components, and pad menu navigation
 * with sliders and scrollers. Fresh resets the world and every static that BindingTest reads, so
 * the tests do not depend on their order. Dispose puts the platform back after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class InputTests : IDisposable
{
	/// <summary>
	/// Shortcuts to the current settings' primary and secondary binding tables, indexed by
	/// InputRequest.
	/// </summary>
	static ControllSettings[] Prime { get { return saveLoadSettings.currentSettingsData.newkeyBindingsPrime; } }
	static ControllSettings[] Sec { get { return saveLoadSettings.currentSettingsData.newkeyBindingsSec; } }

	// Fresh world and default bindings; BindingTest's statics as at start-up.
	static void Fresh(RuntimePlatform platform = RuntimePlatform.WindowsPlayer)
	{
		Host.Reset();
		Application.platform = platform;
		GlobalVars.testingMobile = false;
		saveLoadSettings.currentSettingsData = new SettingsData();
		BindingTest.DefaultControlls();
		BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
		BindingTest.settingnewKey = false;
		BindingTest.touchControllsHidden = false;
		BindingTest.onScreenControls = true;
		BindingTest.onScreenShoot = BindingTest.onScreenBomb = BindingTest.onScreenPause = false;
		BindingTest.onScreenValue = Vector2.zero;
		BindingTest.iggnoreMouse = false;
		BindingTest.expectedFrame = -1;
		Moga_Input.mogaUsed = false;
		// No joystick names are given, so no pad is connected and binding labels fall back to the
		// generic axis names.
		Host.Joysticks();
	}

	/// <summary>
	/// The message prints both vectors, so a failure shows how far apart they are.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 1e-3f, expected + " != " + actual); }

	/// <summary>
	/// xUnit creates a new instance for each test and disposes it afterwards, so a switch to
	/// Android in one test never reaches the next.
	/// </summary>
	public void Dispose() { Application.platform = RuntimePlatform.WindowsPlayer; }

	static Camera MainCamera()
	{
		var go = new GameObject("Camera") { tag = "MainCamera" };
		// An orthographic camera at z -10 looks along +z with no perspective, so
		// WorldToScreenPoint of a collider's centre lands inside that collider.
		go.transform.position = new Vector3(0, 0, -10);
		var cam = go.AddComponent<Camera>();
		cam.orthographic = true;
		return cam;
	}

	// A button on the "Input" layer: collider, receiver, then the caller (it finds the receiver when enabled).
	static T Button<T>(string name, Vector3 at, Vector3 size) where T : BaseCaller
	{
		var go = new GameObject(name) { layer = LayerMask.NameToLayer("Input") };
		go.transform.position = at;
		go.AddComponent<BoxCollider>().size = size;
		go.AddComponent<InputReciver>();
		return go.AddComponent<T>();
	}

	static T Action<T>(string name = "Action") where T : BaseAction { return new GameObject(name).AddComponent<T>(); }

	/// <summary>
	/// Every touch uses finger 1, so a Began, Moved and Ended sequence reads as one continuous
	/// touch.
	/// </summary>
	static Touch Finger(TouchPhase phase, Vector3 at) { return new Touch { fingerId = 1, phase = phase, position = at }; }

	class Recorder : Boo.Lang.ICallable
	{
		public List<object> calls = new List<object>();
		/// <summary>
		/// Records only the first argument of each call, or null when there is none, so a
		/// callback's values can be compared as a list.
		/// </summary>
		public object Call(object[] args) { calls.Add(args.Length > 0 ? args[0] : null); return null; }
	}

	// Job 1: key bindings.
	[Fact]
	public void DefaultBindingsFillUnsetSlotsAndOkCancelReachTheMenuNames()
	{
		Fresh();
		// By default UP is W on the primary table and Axis2's negative direction on the secondary
		// table.
		Assert.Equal(KeyCode.W, Prime[(int)InputRequest.UP].keyIfKey);
		Assert.Equal("Axis2", Sec[(int)InputRequest.UP].axisIDIf);
		Assert.False(Sec[(int)InputRequest.UP].postivieIfAxis);
		// Readers ask MenuNavOk / MenuNavCancel: they get the Return / Escape and pad button defaults.
		Host.KeyDown(KeyCode.Return);
		Host.Button("Button2", true);
		Assert.Equal(1f, BindingTest.GetInput(InputRequest.MenuNavOk));
		Assert.Equal(1f, BindingTest.GetInput(InputRequest.MenuNavCancel));

		// On PC a binding already set survives; elsewhere every default is written again.
		Prime[(int)InputRequest.UP] = new ControllSettings { inputTypeUsed = inputType.key, keyIfKey = KeyCode.Q };
		BindingTest.SetDefaultsorSettings();
		Assert.Equal(KeyCode.Q, Prime[(int)InputRequest.UP].keyIfKey);
		// On Android SetDefaultsorSettings writes every default again, so the Q set above is
		// replaced by W.
		Application.platform = RuntimePlatform.Android;
		BindingTest.SetDefaultsorSettings();
		Assert.Equal(KeyCode.W, Prime[(int)InputRequest.UP].keyIfKey);
	}

	[Fact]
	public void BindButtonCaptureWaitsForTheConfirmToBeLetGoThenTakesTheNextKeyOrMovedAxis()
	{
		Fresh();
		Translator.LoadIntoMemoryText();
		new GameObject("Bindings").AddComponent<BindingTest>();
		var go = new GameObject("Bind Up");
		go.AddComponent<MeshRenderer>();
		var bind = go.AddComponent<KeyBindButton>();
		// ButtonID (0, 1) has a one-based slot number, so Prime[0] is the entry being rebound.
		bind.ButtonID = new Vector2(0, 1);
		bind.DownTexture = new Texture2D(1, 1);
		bind.TextAttached = go.AddComponent<GUITextExp>();
		// Return is held while the capture starts, as it would be just after confirming on the
		// button.
		Host.KeyDown(KeyCode.Return);
		bind.OnAction();
		Assert.Same(bind.DownTexture, go.renderer.material.mainTexture);
		// Two frames later W is still bound, because nothing is taken while the confirm key is
		// down.
		Host.Frames(2);
		Assert.Equal(KeyCode.W, Prime[0].keyIfKey);
		Host.KeyUp(KeyCode.Return);
		Host.Frame();
		// Once Return is released, the next pressed key is bound and the capture ends.
		Host.KeyDown(KeyCode.Q);
		Host.Frame();
		Assert.Equal(KeyCode.Q, Prime[0].keyIfKey);
		Assert.False(BindingTest.settingnewKey);
		Assert.Equal("Key Q", bind.TextAttached.TextString);
		Host.KeyUp(KeyCode.Q);

		// An axis resting off centre when the capture starts is not taken; one that moves is.
		Host.Axis("Axis5", 0.9f);
		// The flag is set by hand here because no KeyBindButton starts this capture.
		BindingTest.settingnewKey = true;
		// Slot (1, 9) is one-based and lands in Sec[8]. GetItemName below reads the same entry as
		// (1, 8).
		BindingTest.SetKeyChanging(new Vector2(1, 9));
		Host.Frames(2);
		// Axis5 has rested at 0.9 since before the capture began, so after two frames nothing is
		// bound yet.
		Assert.True(BindingTest.settingnewKey);
		Host.Axis("Axis3", -0.8f);
		Host.Frame();
		Assert.Equal(inputType.joystick, Sec[8].inputTypeUsed);
		Assert.Equal("AN3", BindingTest.GetItemName(new Vector2(1, 8)));
	}

	[Fact]
	public void BootReadsSavedBindingsFillsTheRestAndLabelsThemForTheConnectedPad()
	{
		Fresh();
		// A new folder under the temp path ensures that the file saved here is the only one read.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
		saveLoadSettings.SetSaveFolder();
		saveLoadSettings.currentSettingsData = new SettingsData { language = "Eng" };
		Prime[(int)InputRequest.UP] = new ControllSettings { inputTypeUsed = inputType.key, keyIfKey = KeyCode.Q };
		// Writes the Q binding to disk, then clears the settings in memory so that only the file
		// can bring Q back.
		saveLoadSettings.Serialize();
		saveLoadSettings.currentSettingsData = new SettingsData();

		// Booting reads the file and fills only the unset bindings, so UP keeps Q while PAUSE gets
		// its Escape default.
		new GameObject("Boot").AddComponent<Translator>();
		Host.Frame();
		Assert.Equal("SplashScreens", Application.loadedLevelName);
		Assert.Equal(KeyCode.Q, Prime[(int)InputRequest.UP].keyIfKey);
		Assert.Equal(KeyCode.Escape, Prime[(int)InputRequest.PAUSE].keyIfKey);

		// Labels: GetText's slots are one-based; a pad named XBOX/360 gets pad names.
		new GameObject("Bindings").AddComponent<BindingTest>();
		Host.Frame();
		Assert.Equal("Key Q", BindingTest.GetText(new Vector2(0, 1)));
		Assert.Equal("Axis 2 -", BindingTest.GetText(new Vector2(1, 1)));
		// With a pad named XBOX 360 connected, a new BindingTest labels the same bindings with pad
		// names.
		Host.Joysticks("Controller (XBOX 360 For Windows)");
		new GameObject("Bindings").AddComponent<BindingTest>();
		Host.Frame();
		Assert.Equal("360 LS Up", BindingTest.GetText(new Vector2(1, 1)));
		Assert.Equal("360 Start", BindingTest.GetButtonTextFromInputEnum(InputRequest.PAUSE, false));
	}

	// Job 2: controls in play.
	[Fact]
	public void GetInputMergesKeysPadAndMouseWithInvertYAndButtonBitsSeeFreshPresses()
	{
		Fresh();
		// In a Dogfight level W, the UP key, reads as DOWN. Turning invertYAxis on makes it read
		// as UP.
		BindingTest.CurrentLevelType = CurrentLevel.Dogfight;
		Host.KeyDown(KeyCode.W);
		Assert.Equal(1f, BindingTest.GetInput(InputRequest.DOWN));
		Assert.Equal(0f, BindingTest.GetInput(InputRequest.UP));
		saveLoadSettings.currentSettingsData.invertYAxis = true;
		Assert.Equal(1f, BindingTest.GetInput(InputRequest.UP));
		Host.KeyUp(KeyCode.W);
		// Pad axes count past the 0.5 dead zone; the strongest source wins.
		Host.Axis("Axis1", 0.4f);
		// 0.4 is inside the dead zone and reads 0. 0.7 is past it and comes through as 0.7, not
		// rescaled.
		Assert.Equal(0f, BindingTest.GetInput(InputRequest.RIGHT));
		Host.Axis("Axis1", 0.7f);
		Assert.Equal(0.7f, BindingTest.GetInput(InputRequest.RIGHT), 3);
		Host.Axis("Mouse X", 0.9f);
		// The mouse axis takes a frame to register, and its 0.9 then beats the pad's 0.7.
		Host.Frame();
		Assert.Equal(0.9f, BindingTest.GetInput(InputRequest.RIGHT), 3);

		Host.KeyDown(KeyCode.Space);
		// Space stays held across two updates. Only the first update sees a fresh press, so
		// ButtonDownGet reports presses, not holds.
		BindingTest.UpdateButtonBits();
		Assert.True(BindingTest.ButtonDownGet(InputRequest.SHOOT));
		BindingTest.UpdateButtonBits();
		Assert.False(BindingTest.ButtonDownGet(InputRequest.SHOOT));
	}

	[Fact]
	public void VirtualJoystickDragFeedsTheOnScreenStick()
	{
		Fresh(RuntimePlatform.Android);
		Camera cam = MainCamera();
		var stick = Button<JoyStickActionCaller>("Stick", Vector3.zero, new Vector3(4, 4, 1));
		stick.stickCamera = cam;
		// The radius is 1 world unit, so a drag farther out is scaled back to unit length.
		stick.stickRadius = 1;
		var move = Action<BindingjoyStickMovementAction>();
		move.joyStickActionCaller = stick;
		stick.onJoyStickMoved.Add(move);

		Host.Touches(Finger(TouchPhase.Began, cam.WorldToScreenPoint(Vector3.zero)));
		// Two frames let the caller take the touch before it moves.
		Host.Frames(2);
		Host.Touches(Finger(TouchPhase.Moved, cam.WorldToScreenPoint(new Vector3(-0.5f, 1.5f, 0))));
		Host.Frame();
		// The drag to (-0.5, 1.5) has length √2.5 ≈ 1.581, which is past the radius, so it is
		// scaled to (-0.316, 0.949).
		Near(new Vector3(-0.316f, 0.949f, 0), stick.stickAxisPosition);
		// x is negative, so RIGHT stays 0 and LEFT carries the sideways value while UP reads full.
		Assert.Equal(0f, BindingTest.GetInput(InputRequest.RIGHT));
		Assert.Equal(0.379f, BindingTest.GetInput(InputRequest.LEFT), 3);
		Assert.Equal(1f, BindingTest.GetInput(InputRequest.UP));
		// Letting go recentres the stick.
		Host.Touches(Finger(TouchPhase.Ended, cam.WorldToScreenPoint(new Vector3(-0.5f, 1.5f, 0))));
		Host.Frames(2);
		Near(Vector3.zero, BindingTest.onScreenValue);
	}

	[Fact]
	public void TiltSteersOnlyInTiltModeAndCalibrationMakesTheHeldAngleLevel()
	{
		Fresh(RuntimePlatform.Android);
		Host.Tilt(new Vector3(0.2f, -0.6f, -0.8f));
		// While the controls are in the default touch mode, tilt gives no input.
		Assert.Equal(0f, BindingTest.GetInput(InputRequest.DOWN));
		saveLoadSettings.currentSettingsData.mobileControllMode = SettingsData.MobileControllType.Tilt;
		Assert.Equal(1f, BindingTest.GetInput(InputRequest.DOWN));
		// In Tilt mode the same reading gives full DOWN and 0.49 RIGHT.
		Assert.Equal(0.49f, BindingTest.GetInput(InputRequest.RIGHT), 2);

		var display = new GameObject("Calibrate").AddComponent<CalabbrateDisplay>();
		display.topMat = new GameObject("t").AddComponent<MeshRenderer>();
		display.BotMat = new GameObject("b").AddComponent<MeshRenderer>();
		display.RigMat = new GameObject("r").AddComponent<MeshRenderer>();
		display.LefMat = new GameObject("l").AddComponent<MeshRenderer>();
		Host.Frame();
		// The display shows the current tilt: the bottom and right quads get non-zero alpha for
		// this down-and-right reading.
		Assert.True(display.BotMat.material.color.a > 0 && display.RigMat.material.color.a > 0);

		Host.Tilt(new Vector3(0, -0.6f, -0.8f));
		// Calibrating at a reading with no sideways part and the same pitch makes that angle
		// level, so neither DOWN nor UP registers.
		Action<SetCalabGyro>().OnAction();
		Assert.Equal(0f, BindingTest.GetInput(InputRequest.DOWN));
		Assert.Equal(0f, BindingTest.GetInput(InputRequest.UP));
	}

	[Fact]
	public void OnScreenFireBombAndPauseButtonsDriveTheRequestsAndPauseTheLevel()
	{
		Fresh(RuntimePlatform.Android);
		Camera cam = MainCamera();
		Diary.CurrentMissionStuff = "2001";
		var level = new GameObject("Level").AddComponent<GameManager>();
		level.gameState = GameState.GAME;
		// Fire, bomb and pause sit at x 0, 2 and 4, one unit wide, so each touch hits exactly one
		// button.
		var kinds = new[] { BindingOnScreenButtonAction.ButtonType.SHOOT, BindingOnScreenButtonAction.ButtonType.BOMB, BindingOnScreenButtonAction.ButtonType.PAUSE };
		for (int i = 0; i < 3; i++)
		{
			var button = Button<ButtonActionCaller>("OnScreen" + i, new Vector3(i * 2, 0, 0), new Vector3(1, 1, 1));
			var action = button.gameObject.AddComponent<BindingOnScreenButtonAction>();
			action.buttonType = kinds[i];
			action.LevelGameManager = level;
			// The same action gets both events: the down event presses and the up event releases.
			button.onDownAction.Add(action);
			button.onUpAction.Add(action);
		}
		Host.Frame();
		// The second touch is finger 2 with the default phase, TouchPhase.Began, so fire and bomb
		// are held together.
		Host.Touches(Finger(TouchPhase.Began, cam.WorldToScreenPoint(Vector3.zero)), new Touch { fingerId = 2, position = cam.WorldToScreenPoint(new Vector3(2, 0, 0)) });
		Host.Frame();
		Assert.Equal(1f, BindingTest.GetInput(InputRequest.SHOOT));
		Assert.Equal(1f, BindingTest.GetInput(InputRequest.BOMB));
		// Only finger 1 ends, which releases fire.
		Host.Touches(Finger(TouchPhase.Ended, cam.WorldToScreenPoint(Vector3.zero)));
		Host.Frame();
		Assert.Equal(0f, BindingTest.GetInput(InputRequest.SHOOT));

		Host.Touches(Finger(TouchPhase.Began, cam.WorldToScreenPoint(new Vector3(4, 0, 0))));
		// Touching the pause button pauses the level within two frames.
		Host.Frames(2);
		Assert.Equal(GameState.PAUSED, level.gameState);
		// While paused the fire button is let go.
		Host.Touches(Finger(TouchPhase.Began, cam.WorldToScreenPoint(Vector3.zero)));
		Host.Frame();
		Assert.Equal(0f, BindingTest.GetInput(InputRequest.SHOOT));
	}

	[Fact]
	public void MouseIsLockedInAMissionAndFreedOnPauseAndOnLeaving()
	{
		Fresh();
		// The level name and mission are set before GameManager and RestrictAndHideMouse are
		// created, since both are read when the components start.
		Application.loadedLevelName = "StrafeTest";
		Diary.CurrentMissionStuff = "2001";
		var level = new GameObject("Level").AddComponent<GameManager>();
		level.gameState = GameState.GAME;
		var mouse = new GameObject("Mouse").AddComponent<RestrictAndHideMouse>();
		mouse.ManagerLink = level;
		Host.Frame();
		// During play the cursor is locked and hidden and MouseState is 1.
		Assert.True(Screen.lockCursor && !Screen.showCursor);
		Assert.Equal(1, CursorCont.MouseState);
		// Escape pauses, which frees the cursor and sets MouseState to 2.
		Host.KeyDown(KeyCode.Escape);
		Host.Frame();
		Assert.True(!Screen.lockCursor && Screen.showCursor);
		Assert.Equal(2, CursorCont.MouseState);
		// Destroying the component, as leaving the scene would, unlocks the cursor and resets
		// MouseState to 0.
		UnityEngine.Object.Destroy(mouse.gameObject);
		Host.Frame();
		Assert.Equal(0, CursorCont.MouseState);
		Assert.False(Screen.lockCursor);
	}

	[Fact]
	public void OnScreenControlsArePerPlatformAndControlMode()
	{
		Fresh();
		var pc = new GameObject("Touch Controls");
		pc.AddComponent<MobileTouchInputManager>();
		Host.Frame();
		// On PC the touch controls object removes itself on its first frame.
		Assert.False(pc);

		Fresh(RuntimePlatform.Android);
		var mobile = new GameObject("Touch Controls");
		var stick = new GameObject("Stick");
		// The object is kept inactive until the manager has its joystick and enabled flag.
		mobile.SetActive(false);
		var manager = mobile.AddComponent<MobileTouchInputManager>();
		manager.joystickObject = stick;
		manager.onScreenInputEnabled = true;
		mobile.SetActive(true);
		Host.Frame();
		Assert.True(mobile && stick.activeSelf);
		// Switching to Tilt hides the stick on the next frame, without a reload.
		saveLoadSettings.currentSettingsData.mobileControllMode = SettingsData.MobileControllType.Tilt;
		Host.Frame();
		Assert.False(stick.activeSelf);
	}

	[Fact]
	public void LosingFocusPausesOnce()
	{
		Fresh();
		new GameObject("Pauser").AddComponent<PauseGameOnFocusLoss>();
		Host.Focus(false);
		// Losing focus queues one PAUSE. The first read returns 1 and uses it up, so the second
		// read returns 0.
		Assert.Equal(1f, BindingTest.GetInput(InputRequest.PAUSE));
		Assert.Equal(0f, BindingTest.GetInput(InputRequest.PAUSE));
	}

	// Job 3: buttons.
	[Fact]
	public void ClickOnAButtonRunsItsDownUpAndHoverActionsAndATouchDraggedOffCancels()
	{
		Fresh();
		Camera cam = MainCamera();
		var button = Button<ButtonActionCaller>("Button", Vector3.zero, new Vector3(2, 1, 1));
		GameObject panel = new GameObject("Panel"), hover = new GameObject("Hover");
		hover.SetActive(false);
		var down = Action<SetEnabledAction>();
		down.target = panel;
		var up = Action<SetEnabledAction>();
		up.target = panel;
		up.setToEnable = true;
		var hoverOn = Action<SetEnabledAction>();
		hoverOn.target = hover;
		hoverOn.setToEnable = true;
		button.onDownAction.Add(down);
		button.onUpAction.Add(up);
		button.onHoverDownAction.Add(hoverOn);

		// The press at (3, 3) is off the 2 by 1 collider, so no down action runs and the panel
		// stays active.
		Host.MouseMove(cam.WorldToScreenPoint(new Vector3(3, 3, 0)));
		Host.MouseDown(0);
		Host.Frame();
		Assert.True(panel.activeSelf);
		Host.MouseUp(0);
		Host.Frame();
		// Hover stays off while the receiver still holds the ended touch from off the button.
		Assert.False(hover.activeSelf);
		// Hover waits for the receiver to drop the ended off-button touch.
		Host.MouseMove(cam.WorldToScreenPoint(new Vector3(0.5f, 0, 0)));
		// One frame lets the receiver drop the old touch and the next lets hover land.
		Host.Frames(2);
		Assert.True(hover.activeSelf);
		Host.MouseDown(0);
		Host.Frame();
		// The down action has setToEnable false and hides the panel. The up action shows it again.
		Assert.False(panel.activeSelf);
		Host.MouseUp(0);
		Host.Frame();
		Assert.True(panel.activeSelf);
		// A click down and up within one frame, with an empty slot in the manager's receiver list: the up
		// actions run on the next frame.
		InputManager manager = button.inputReciver.inputManager;
		// The null slot at the front must be passed over without stopping the other receivers.
		manager.inputRecivers.Insert(0, null);
		Host.MouseDown(0);
		Host.MouseUp(0);
		Host.Frame();
		// With down and up in the same frame, the first frame runs only the down action.
		Assert.False(panel.activeSelf);
		Host.Frame();
		Assert.True(panel.activeSelf);
		// Two buttons dragged together both move.
		Host.MouseDown(0);
		// Left and right mouse buttons held together make two tracked touches.
		Host.MouseDown(1);
		Host.Frame();
		Host.MouseMove(cam.WorldToScreenPoint(new Vector3(0.7f, 0, 0)));
		Host.Frame();
		Assert.Equal(new[] { TouchPhase.Moved, TouchPhase.Moved }, manager.currentTouches.ConvertAll(t => t.touchPhase));

		Fresh(RuntimePlatform.Android);
		cam = MainCamera();
		button = Button<ButtonActionCaller>("Button", Vector3.zero, new Vector3(2, 1, 1));
		var cancel = Action<SetEnabledAction>();
		cancel.target = panel = new GameObject("Panel");
		button.onCanceledAction.Add(cancel);
		Host.Touches(Finger(TouchPhase.Began, cam.WorldToScreenPoint(Vector3.zero)));
		Host.Frame();
		// The touch began on the button and moved to x 3, off its collider, so the cancel action
		// runs and hides the new panel.
		Host.Touches(Finger(TouchPhase.Moved, cam.WorldToScreenPoint(new Vector3(3, 0, 0))));
		Host.Frame();
		Assert.False(panel.activeSelf);
	}

	[Fact]
	public void GenericActionsSwitchEnableScaleCreateAndCall()
	{
		Fresh();
		GameObject a = new GameObject("A"), b = new GameObject("B");
		var many = Action<SetMultipleEnabledAction>();
		// The null entry is skipped and toggleEnabled flips the others, so both active objects end
		// up inactive.
		many.target = new[] { a, null, b };
		many.toggleEnabled = true;
		many.OnAction();
		Assert.False(a.activeSelf || b.activeSelf);

		var tex = new Texture2D(1, 1);
		var own = Action<SwitchTexureAction>();
		var ownRenderer = own.gameObject.AddComponent<MeshRenderer>();
		own.newTexture = tex;
		own.OnAction();
		Assert.Same(tex, ownRenderer.material.mainTexture);
		var group = Action<SwitchGroupTexureAction>();
		var other = new GameObject("R").AddComponent<MeshRenderer>();
		group.targets = new[] { new SwitchGroupTexureAction.TargetPair { target = other, newTexture = tex } };
		group.OnAction();
		Assert.Same(tex, other.material.mainTexture);

		var toggle = Action<ToggleButtonAction>();
		var calls = new Recorder();
		toggle.toggledCallBack = calls;
		toggle.OnAction();
		toggle.OnAction();
		// The callback gets the toggled state each time, starting with true.
		Assert.Equal(new object[] { true, false }, calls.calls);

		var scaled = new GameObject("Scaled");
		scaled.transform.localScale = new Vector3(2, 2, 1);
		var scale = scaled.AddComponent<ScaleAction>();
		scale.targetScale = new Vector3(1.5f, 1.5f, 1);
		scale.currentlyOn = true;
		scale.OnAction();
		// Two calls with currentlyOn set give 3 = 2 × 1.5 rather than compounding to 4.5. Clearing
		// currentlyOn then brings back the original 2.
		scale.OnAction();
		Assert.Equal(new Vector3(3, 3, 1), scale.transform.localScale);
		scale.currentlyOn = false;
		scale.OnAction();
		Assert.Equal(new Vector3(2, 2, 1), scale.transform.localScale);

		var create = Action<CreateObjectAction>();
		create.@object = new GameObject("Prefab");
		create.parent = b.transform;
		create.localPosition = new Vector3(1, 2, 0);
		create.localScale = new Vector3(1, 1, 1);
		create.OnAction();
		// The object is created as b's first child at the given local position.
		Assert.Equal(new Vector3(1, 2, 0), b.transform.GetChild(0).localPosition);

		var gui = new GameObject("GUI").AddComponent<GUIScale>();
		var pic = Action<PicAction>();
		pic.ButtonCont = gui;
		pic.currentlyOn = true;
		pic.OnAction();
		var clicked = Action<ClickedAction>();
		clicked.ButtonCont = gui;
		clicked.OnAction();
		// PicAction with currentlyOn sets ButtonDownIfAble, and ClickedAction sets
		// ButtonClickedIfAble.
		Assert.True(gui.ButtonDownIfAble && gui.ButtonClickedIfAble);

		int delegated = 0;
		var caller = Action<DelegateCallerAction>();
		caller.functionToCall = new MenuCallable(() => delegated++);
		caller.OnAction();
		var host = new GameObject("Host");
		host.SetActive(false);
		host.AddComponent<CallActionsOnEnable>().actions = new BaseAction[] { caller, null };
		host.AddComponent<CallActionsOnDisable>().actions = new BaseAction[] { caller };
		host.SetActive(true);
		host.SetActive(false);
		// The count is 3: one direct call, one on enable with the null entry skipped, and one on
		// disable.
		Assert.Equal(3, delegated);
	}

	[Fact]
	public void SelectionActionsKeepOneButtonSelected()
	{
		Fresh();
		Texture2D on = new Texture2D(1, 1), off = new Texture2D(1, 1);
		var manager = new GameObject("Select").AddComponent<MultiButtonSelectManager>();
		var buttons = new MultiButonSelectAction[2];
		for (int i = 0; i < 2; i++)
		{
			buttons[i] = Action<MultiButonSelectAction>("Option" + i);
			buttons[i].gameObject.AddComponent<MeshRenderer>();
			buttons[i].thisIndex = i;
			buttons[i].selectManager = manager;
			buttons[i].selectedSwitch = buttons[i].gameObject.AddComponent<SwitchTexureAction>();
			buttons[i].selectedSwitch.newTexture = on;
			buttons[i].deselectedSwitch = buttons[i].gameObject.AddComponent<SwitchTexureAction>();
			buttons[i].deselectedSwitch.newTexture = off;
		}
		manager.buttons = buttons;
		// One frame lets the manager start with its button list.
		Host.Frame();
		// Selecting button 1 gives it the on texture and gives the other button the off texture.
		buttons[1].OnAction();
		Assert.Equal(1, manager.currentSelected);
		Assert.Same(off, buttons[0].GetComponent<Renderer>().material.mainTexture);
		Assert.Same(on, buttons[1].GetComponent<Renderer>().material.mainTexture);

		var pilots = new MobileButtonSelectedAction[2];
		for (int i = 0; i < 2; i++)
		{
			pilots[i] = Action<MobileButtonSelectedAction>();
			pilots[i].targetRenderer = pilots[i].gameObject.AddComponent<MeshRenderer>();
			pilots[i].selectedTexure = on;
			pilots[i].deselectedTexure = off;
		}
		pilots[0].OnAction();
		pilots[1].OnAction();
		// Selecting the second mobile button deselects the first.
		Assert.True(!pilots[0].selected && pilots[1].selected);
		Assert.Same(off, pilots[0].targetRenderer.material.mainTexture);
		// The clear action deselects whichever button is selected.
		Action<MobileClearButtonSelectionAction>().OnAction();
		Assert.False(pilots[1].selected);
	}

	// Job 4: pad and keyboard menu navigation, sliders and scrollers.
	static ControllerNavigationItem Item(string name, GameObject parent, float y, GameObject shows = null)
	{
		// Builds a navigation item whose hover writes "selected" into its TextMesh. When shows is
		// given, releasing the item shows that menu, hides the parent, and the item is marked as
		// one that changes the menu layout.
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.position = new Vector3(0, y, 0);
		var caller = go.AddComponent<ButtonActionCaller>();
		var hover = go.AddComponent<DebugAction>();
		hover.textMesh = go.AddComponent<TextMesh>();
		hover.debugText = "selected";
		caller.onHoverDownAction.Add(hover);
		if (shows != null)
		{
			var show = go.AddComponent<SetEnabledAction>();
			show.target = shows;
			show.setToEnable = true;
			var hide = go.AddComponent<SetEnabledAction>();
			hide.target = parent;
			caller.onUpAction.Add(show);
			caller.onUpAction.Add(hide);
		}
		var item = go.AddComponent<ControllerNavigationItem>();
		item.uniqueName = name;
		item.willChangeMenuLayout = shows != null;
		return item;
	}

	/// <summary>
	/// Down for a frame and up for a frame, so each navigation step sees exactly one fresh press.
	/// </summary>
	static void Press(KeyCode key) { Host.KeyDown(key); Host.Frame(); Host.KeyUp(key); Host.Frame(); }

	[Fact]
	public void PadNavigationMovesPressesAndComesBackToTheItemThatOpenedASubMenu()
	{
		Fresh();
		var nav = new GameObject("Navigation").AddComponent<ControllerNavigationController>();
		GameObject main = new GameObject("Main"), sub = new GameObject("Sub");
		var play = Item("Play", main, 0);
		var options = Item("Options", main, -2, sub);
		var volume = Item("Volume", sub, 0);
		var back = Item("Back", sub, -2, main);
		play.isFirstSelected = volume.isFirstSelected = back.isBackButton = true;
		sub.SetActive(false);
		// On the first frame navigation picks Play and runs its hover action.
		Host.Frame();
		Assert.Same(play, nav.currentItem);
		Assert.Equal("selected", play.GetComponent<TextMesh>().text);

		Press(KeyCode.DownArrow);
		Assert.Same(options, nav.currentItem);
		// Return on Options opens the sub menu, hides the main one and selects Volume, the first
		// item there.
		Press(KeyCode.Return);
		Assert.True(sub.activeSelf && !main.activeSelf);
		Assert.Same(volume, nav.currentItem);
		// Escape goes through the back button and returns to Options, the item that opened the sub
		// menu, not to Play.
		Press(KeyCode.Escape);
		Assert.True(main.activeSelf && !sub.activeSelf);
		Assert.Same(options, nav.currentItem);
	}

	[Fact]
	public void SliderMovesByPadPressAndHoldAndByTouchAndDrivesTheVolume()
	{
		Fresh();
		Camera cam = MainCamera();
		var slider = Button<SliderActionCaller>("Slider", Vector3.zero, new Vector3(4, 1, 1));
		slider.sliderCamera = cam;
		slider.startPoint = new GameObject("Start").transform;
		slider.startPoint.position = new Vector3(-2, 0, 0);
		slider.endPoint = new GameObject("End").transform;
		slider.endPoint.position = new Vector3(2, 0, 0);
		slider.sliderKnob = new GameObject("Knob").transform;
		var volume = Action<SetVolumeSliderAction>();
		volume.slider = slider;
		slider.onSliderChanged.Add(volume);
		var item = slider.gameObject.AddComponent<ControllerNavigationSliderItem>();
		item.slider = slider;
		item.sliderChangeAmmount = 0.1f;
		item.allowLongPress = item.isFirstSelected = true;
		var nav = new GameObject("Navigation").AddComponent<ControllerNavigationController>();

		// The knob runs from x -2 to 2, so a press at -1 gives (-1 + 2) / 4 = 0.25 and puts the
		// knob there.
		Host.MouseMove(cam.WorldToScreenPoint(new Vector3(-1, 0, 0)));
		Host.MouseDown(0);
		Host.Frame();
		Assert.Equal(0.25, slider.GetSliderValue(), 3);
		Near(new Vector3(-1, 0, 0), slider.sliderKnob.position);
		float quarter = saveLoadSettings.currentSettingsData.volumeMaster;
		Host.MouseUp(0);
		Press(KeyCode.RightArrow);
		Press(KeyCode.RightArrow);
		// Two presses of 0.1 give 0.45. The volume follows the value, so it is 0.45 / 0.25 = 1.8
		// times the stored quarter.
		Assert.Equal(0.45, slider.GetSliderValue(), 3);
		Assert.Equal(quarter * 1.8f, saveLoadSettings.currentSettingsData.volumeMaster, 3);
		// A points slider's "+" needs a free point.
		var plus = Action<IncrementSliderAction>();
		plus.slider = slider;
		plus.inctementAmmount = 0.1f;
		plus.pointsSlider = true;
		plus.gameMenu = new GameObject("Menu").AddComponent<MainMenuparent>();
		// With no free points the first call does nothing. After one point is freed the next call
		// reaches 0.55.
		plus.OnAction();
		plus.gameMenu.FreePoints = 1;
		plus.OnAction();
		Assert.Equal(0.55, slider.GetSliderValue(), 3);
		// Held, it repeats after the first gap (0.5 s).
		Host.KeyDown(KeyCode.LeftArrow);
		// The first 20 frames hold only the press's own step, from 0.55 to 0.45. The next 20
		// frames pass the gap and repeat, going below 0.4.
		Host.Frames(20);
		Assert.Equal(0.45, slider.GetSliderValue(), 3);
		Host.Frames(20);
		Assert.True(slider.GetSliderValue() < 0.4);
		// SetSliderValue only sets: the linked actions are not called back.
		slider.SetSliderValue(1.5);
		Assert.Equal(1, slider.GetSliderValue());
		Assert.True(saveLoadSettings.currentSettingsData.volumeMaster < quarter);
	}

	[Fact]
	public void ScrollerDragsItsContentWithinItsBoundsAndStaysInStepWithItsScrollBar()
	{
		Fresh();
		Camera cam = MainCamera();
		var scroller = Button<ScrollerActionCaller>("List", Vector3.zero, new Vector3(4, 2, 1));
		scroller.scrollCamera = cam;
		scroller.scrollObject = new GameObject("Content").transform;
		for (int i = 0; i < 5; i++)
		{
			// Five rows at y 0 down to -4 inside the content.
			var row = new GameObject("Row" + i).AddComponent<MeshRenderer>();
			row.transform.parent = scroller.scrollObject;
			row.transform.localPosition = new Vector3(0, -i, 0);
		}
		var bar = new GameObject("Bar").AddComponent<SliderActionCaller>();
		var toBar = Action<SetScrollBarFromScrollerAction>();
		toBar.scoller = scroller;
		toBar.tagetScrollBar = bar;
		scroller.onScrolled.Add(toBar);
		var fromBar = Action<SetScrollerFromScrollBarAction>();
		fromBar.scrollBar = bar;
		fromBar.tagetScroller = scroller;
		bar.onSliderChanged.Add(fromBar);
		// ReSetScroll puts the content at its start, with scroll percent 0 and the bar at 1. The
		// bar runs opposite to the percent.
		scroller.ReSetScroll();
		Assert.Equal(1, bar.GetSliderValue());

		// Rows span 4 units in a 2 unit window: dragging up 1 unit scrolls half way, and no further than the end.
		Host.MouseMove(cam.WorldToScreenPoint(Vector3.zero));
		Host.MouseDown(0);
		Host.Frame();
		Host.MouseMove(cam.WorldToScreenPoint(new Vector3(0, 1, 0)));
		Host.Frame();
		Assert.Equal(0.5f, scroller.currentScrollPercent.y, 3);
		Assert.Equal(0.5, bar.GetSliderValue(), 3);
		// Dragging to y 5 asks for more than the 2 units that 4 units of rows can move past a 2
		// unit window, so the content stops at y 2.
		Host.MouseMove(cam.WorldToScreenPoint(new Vector3(0, 5, 0)));
		Host.Frame();
		Near(new Vector3(0, 2, 0), scroller.scrollObject.position);
		Host.MouseUp(0);
		Host.Frame();

		// The bar starts from 0 at the far end, so adding 0.75 gives percent 0.25 and puts the
		// content at 0.25 × 2 = 0.5.
		bar.IncrenentSliderValue(0.75f);
		Near(new Vector3(0, 0.5f, 0), scroller.scrollObject.position);
		// The argument is in the bar's sense: 0.25 means percent 0.75, so the content sits at 1.5
		// and the bar reads 0.25.
		scroller.SetScrollPositionFromPercent(0.25f, true);
		Near(new Vector3(0, 1.5f, 0), scroller.scrollObject.position);
		Assert.Equal(0.25, bar.GetSliderValue(), 3);
		scroller.ReSetScroll();
		Assert.Equal(0f, scroller.currentScrollPercent.y);
	}
}
