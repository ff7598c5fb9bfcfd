using UnityEngine;

/// <summary>
/// One binding of an InputRequest: a key, a pad axis and its direction ("Axis"+n), or a pad
/// button ("Button"+n), as inputTypeUsed says.
/// </summary>
[System.Serializable]
public class ControllSettings
{
	public inputType inputTypeUsed = inputType.unset;
	public KeyCode keyIfKey = KeyCode.None;
	public string axisIDIf = string.Empty;
	public bool postivieIfAxis = true;
	public string buttonIdIf = string.Empty;
}
