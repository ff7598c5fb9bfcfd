// Stand-in for the Unity engine's application, time, screen, input, preferences, resources and log:
// each holds the state that the host part (Host) sets, and the game reads it as it would from Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer, WindowsEditor,
		IPhonePlayer, Android, LinuxPlayer, FlashPlayer, NaCl, WP8Player
	}

	public enum SystemLanguage { Chinese, English, French, German, Italian, Russian, Spanish, Unknown }
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public class AsyncOperation
	{
		public bool allowSceneActivation = true;
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		internal static LogCallback logCallback;
		public static string loadedLevelName = "";
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-persistent");
		public static bool isQuitting;
		/// <summary>The level asked for by LoadLevel; it is loaded at the end of the frame, as Unity does.</summary>
		internal static string pendingLevel;

		public static void LoadLevel(string name) { pendingLevel = name; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			pendingLevel = name;
			return new AsyncOperation();
		}
		/// <summary>
		/// In this stub this only sets isQuitting, unlike Unity's player, which closes the
		/// application.
		/// </summary>
		public static void Quit() { isQuitting = true; }
		public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }
	}

	public static class Time
	{
		public static float deltaTime = 1f / 60f;
		public static float time;
		public static int frameCount;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static bool lockCursor;
		public static bool showCursor = true;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static bool fullScreen;
		/// <summary>
		/// This stub has a fixed list of four modes, unlike Unity, which lists the modes the
		/// display supports.
		/// </summary>
		public static Resolution[] resolutions = { new Resolution { width = 800, height = 600 }, new Resolution { width = 1024, height = 768 }, new Resolution { width = 1280, height = 720 }, new Resolution { width = 1920, height = 1080 } };
		/// <summary>
		/// In this stub, width, height and fullScreen change at once, whereas Unity applies the
		/// switch when the current frame ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
	}

	public struct Resolution { public int width; public int height; }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32, Exclaim = 33, DoubleQuote = 34,
		Hash = 35, Dollar = 36, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41, Asterisk = 42, Plus = 43, Comma = 44, Minus = 45,
		Period = 46, Slash = 47, Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55,
		Alpha8 = 56, Alpha9 = 57, Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64, LeftBracket = 91,
		Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96, A = 97, B = 98, C = 99, D = 100, E = 101,
		F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109, N = 110, O = 111,
		P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121,
		Z = 122, Delete = 127, Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260, Keypad5 = 261, Keypad6 = 262, Keypad7 = 263,
		Keypad8 = 264, Keypad9 = 265, KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268, KeypadMinus = 269, KeypadPlus = 270, KeypadEnter = 271, KeypadEquals = 272, UpArrow = 273,
		DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281, F1 = 282, F2 = 283,
		F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
		F13 = 294, F14 = 295, F15 = 296, Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
		RightAlt = 307, LeftAlt = 308, RightApple = 309, LeftApple = 310, LeftWindows = 311, RightWindows = 312, AltGr = 313, Help = 315, Print = 316, SysReq = 317,
		Break = 318, Menu = 319, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329, JoystickButton0 = 330,
		JoystickButton1 = 331, JoystickButton2 = 332, JoystickButton3 = 333, JoystickButton4 = 334, JoystickButton5 = 335, JoystickButton6 = 336, JoystickButton7 = 337, JoystickButton8 = 338, JoystickButton9 = 339, JoystickButton10 = 340,
		JoystickButton11 = 341, JoystickButton12 = 342, JoystickButton13 = 343, JoystickButton14 = 344, JoystickButton15 = 345, JoystickButton16 = 346, JoystickButton17 = 347, JoystickButton18 = 348, JoystickButton19 = 349, Joystick1Button0 = 350,
		Joystick1Button1 = 351, Joystick1Button2 = 352, Joystick1Button3 = 353, Joystick1Button4 = 354, Joystick1Button5 = 355, Joystick1Button6 = 356, Joystick1Button7 = 357, Joystick1Button8 = 358, Joystick1Button9 = 359, Joystick1Button10 = 360,
		Joystick1Button11 = 361, Joystick1Button12 = 362, Joystick1Button13 = 363, Joystick1Button14 = 364, Joystick1Button15 = 365, Joystick1Button16 = 366, Joystick1Button17 = 367, Joystick1Button18 = 368, Joystick1Button19 = 369, Joystick2Button0 = 370,
		Joystick2Button1 = 371, Joystick2Button2 = 372, Joystick2Button3 = 373, Joystick2Button4 = 374, Joystick2Button5 = 375, Joystick2Button6 = 376, Joystick2Button7 = 377, Joystick2Button8 = 378, Joystick2Button9 = 379, Joystick2Button10 = 380,
		Joystick2Button11 = 381, Joystick2Button12 = 382, Joystick2Button13 = 383, Joystick2Button14 = 384, Joystick2Button15 = 385, Joystick2Button16 = 386, Joystick2Button17 = 387, Joystick2Button18 = 388, Joystick2Button19 = 389, Joystick3Button0 = 390,
		Joystick3Button1 = 391, Joystick3Button2 = 392, Joystick3Button3 = 393, Joystick3Button4 = 394, Joystick3Button5 = 395, Joystick3Button6 = 396, Joystick3Button7 = 397, Joystick3Button8 = 398, Joystick3Button9 = 399, Joystick3Button10 = 400,
		Joystick3Button11 = 401, Joystick3Button12 = 402, Joystick3Button13 = 403, Joystick3Button14 = 404, Joystick3Button15 = 405, Joystick3Button16 = 406, Joystick3Button17 = 407, Joystick3Button18 = 408, Joystick3Button19 = 409, Joystick4Button0 = 410,
		Joystick4Button1 = 411, Joystick4Button2 = 412, Joystick4Button3 = 413, Joystick4Button4 = 414, Joystick4Button5 = 415, Joystick4Button6 = 416, Joystick4Button7 = 417, Joystick4Button8 = 418, Joystick4Button9 = 419, Joystick4Button10 = 420,
		Joystick4Button11 = 421, Joystick4Button12 = 422, Joystick4Button13 = 423, Joystick4Button14 = 424, Joystick4Button15 = 425, Joystick4Button16 = 426, Joystick4Button17 = 427, Joystick4Button18 = 428, Joystick4Button19 = 429
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> buttons = new HashSet<string>();
		internal static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
		internal static string[] joysticks = new string[0];
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool anyKey { get { return held.Count > 0 || buttons.Count > 0 || mouseHeld.Any(b => b); } }
		public static bool GetButton(string name) { return buttons.Contains(name); }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
		public static bool GetMouseButton(int button) { return mouseHeld[button]; }
		public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }
		public static string[] GetJoystickNames() { return joysticks; }
	}

	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	public class TouchScreenKeyboard
	{
		public string text;
		/// <summary>The keyboard last opened, which the host types into (Host.Type).</summary>
		internal static TouchScreenKeyboard opened;
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure, bool alert, string placeholder)
		{
			// Only the text is kept; the keyboard type and the other flags are ignored and nothing
			// is shown, unlike Unity on a touch device.
			return opened = new TouchScreenKeyboard { text = text };
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary and are lost when the process ends, unlike Unity,
		/// which stores them on disk or in the registry.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>Loads from the Resources folder that ships beside the game; an asset that isn't there is null, as in Unity.</summary>
	public static class Resources
	{
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		/// <summary>Assets that are not files (prefabs), put here by the host (Host.Asset) under their path.</summary>
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path, Type type)
		{
			Object asset;
			if (assets.TryGetValue(path, out asset)) return type.IsInstanceOfType(asset) ? asset : null;
			string dir = Path.GetDirectoryName(Path.Combine(root, path));
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault();
			// Any file found is returned as a TextAsset and other requested types give null,
			// unlike Unity, which also loads textures, sounds and other assets.
			if (file == null || !type.IsAssignableFrom(typeof(TextAsset))) return null;
			return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string text = message == null ? "Null" : message.ToString();
			// Nothing is printed when no callback is registered, and the stack trace passed is
			// empty, unlike Unity, which logs every message with its trace.
			if (Application.logCallback != null) Application.logCallback(text, "", LogType.Log);
		}
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public static class QualitySettings
	{
		public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int level = 3;
		public static int GetQualityLevel() { return level; }
		/// <summary>
		/// Only the index is stored and antiAliasing and vSyncCount keep their values, unlike
		/// Unity, where switching level also applies that level's settings.
		/// </summary>
		public static void SetQualityLevel(int index) { level = index; }
		public static int antiAliasing;
		public static int vSyncCount;
	}

	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
