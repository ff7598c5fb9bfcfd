// The host's part of the engine stand-in: runs frames and feeds input, as Unity's player loop and devices would.
// Nothing in the game calls it; tests (and any runner) do.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly HashSet<string> clickedGUIButtons = new HashSet<string>();
		/// <summary>Called with the level's name after a LoadLevel has ended the old scene; builds what the scene holds.</summary>
		public static Action<string> SceneLoaded;

		/// <summary>Runs one frame: Start where due, Update, LateUpdate, OnGUI; then destroys, loads a level asked for, and clears this frame's input.</summary>
		public static void Frame(float deltaTime = 1f / 60f)
		{
			Time.frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += Time.deltaTime;
			foreach (Component c in Scene.Behaviours())
				if (Due((Behaviour)c)) Start((Behaviour)c);
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
				foreach (Component c in Scene.Behaviours())
					if (Due((Behaviour)c))
					{
						Start((Behaviour)c);
						Scene.Send(c, message);
					}
			EndFrame();
		}

		static void Start(Behaviour b) { if (!b.started) { b.started = true; Scene.Send(b, "Start"); } }
		static bool Due(Behaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

		static void EndFrame()
		{
			Scene.FlushDestroyed();
			if (Application.pendingLevel != null)
			{
				string level = Application.pendingLevel;
				Application.pendingLevel = null;
				Scene.Unload();
				Application.loadedLevelName = level;
				if (SceneLoaded != null) SceneLoaded(level);
			}
			Input.down.Clear();
			for (int i = 0; i < 3; i++) { Input.mouseDown[i] = false; Input.mouseUp[i] = false; }
			Input.touches = Input.touches.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
				.Select(t => { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; return t; }).ToArray();
			clickedGUIButtons.Clear();
			GUI.typed = "";
		}

		public static void Frames(int count, float deltaTime = 1f / 60f) { for (int i = 0; i < count; i++) Frame(deltaTime); }

		public static void KeyDown(KeyCode key) { if (Input.held.Add(key)) Input.down.Add(key); }
		public static void KeyUp(KeyCode key) { Input.held.Remove(key); }
		public static void Button(string name, bool held) { if (held) Input.buttons.Add(name); else Input.buttons.Remove(name); }
		public static void Axis(string name, float value) { Input.axes[name] = value; }
		public static void Joysticks(params string[] names) { Input.joysticks = names; }
		public static void MouseMove(Vector3 position) { Input.mousePosition = position; }
		public static void MouseDown(int button) { Input.mouseHeld[button] = true; Input.mouseDown[button] = true; }
		public static void MouseUp(int button) { Input.mouseHeld[button] = false; Input.mouseUp[button] = true; }
		public static void Touches(params Touch[] touches) { Input.touches = touches; }
		public static void Tilt(Vector3 acceleration) { Input.acceleration = acceleration; }
		public static void ClickGUIButton(string text) { clickedGUIButtons.Add(text); }
		/// <summary>Types: the on-screen keyboard last opened gets the given text, else the next GUI text field drawn takes it.</summary>
		public static void Type(string text) { if (TouchScreenKeyboard.opened != null) TouchScreenKeyboard.opened.text = text; else GUI.typed += text; }
		/// <summary>Puts an asset (a prefab made with Scene.MakePrefab) where Resources.Load finds it by path.</summary>
		public static void Asset(string path, Object asset) { Resources.assets[path] = asset; }

		public static void Focus(bool focused) { Broadcast("OnApplicationFocus", focused); }
		static void Broadcast(string message, bool value)
		{
			foreach (Component c in Scene.Behaviours()) Scene.Send(c, message, value);
		}

		/// <summary>Starts anew: every object destroyed, input and time reset.</summary>
		public static void Reset()
		{
			Scene.Clear();
			Application.pendingLevel = null;
			Application.loadedLevelName = "";
			Application.logCallback = null;
			SceneLoaded = null;
			Input.held.Clear(); Input.down.Clear(); Input.axes.Clear(); Input.buttons.Clear();
			for (int i = 0; i < 3; i++) { Input.mouseHeld[i] = Input.mouseDown[i] = Input.mouseUp[i] = false; }
			Input.touches = new Touch[0];
			Input.acceleration = Vector3.zero;
			Time.time = 0f; Time.frameCount = 0;
			PlayerPrefs.DeleteAll();
			TouchScreenKeyboard.opened = null;
			Resources.assets.Clear();
		}
	}
}
