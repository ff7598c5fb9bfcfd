// Stand-in for the Moga controller SDK's Moga_Input: no Moga pad is present here, so every call is handed on to
// UnityEngine.Input and no pad is reported.
using UnityEngine;

public class Moga_Input : MonoBehaviour
{
	public static bool mogaUsed;

	public static void RegisterMogaController() { mogaUsed = false; }
	public static bool anyKey { get { return Input.anyKey; } }
	public static bool GetKey(KeyCode key) { return Input.GetKey(key); }
	public static bool GetButton(string name) { return Input.GetButton(name); }
	public static float GetAxis(string name) { return Input.GetAxis(name); }
	public static bool GetMouseButton(int button) { return Input.GetMouseButton(button); }
	public static bool GetMouseButtonUp(int button) { return Input.GetMouseButtonUp(button); }
	public static int touchCount { get { return Input.touchCount; } }
	public static Touch GetTouch(int index) { return Input.GetTouch(index); }
	public static string[] GetJoystickNames() { return Input.GetJoystickNames(); }
}
