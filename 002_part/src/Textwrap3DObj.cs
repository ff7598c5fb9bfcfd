using UnityEngine;

/// <summary>
/// Shows the dogfight's overlay text (DogfightController.OverlayText) on a text mesh, wrapped to
/// the width between two markers, while it is active; empty otherwise.
/// </summary>
[System.Serializable]
public class Textwrap3DObj : MonoBehaviour {

	public bool ActiveAtm;
	public TextMesh textObj;
	public Transform leftMarker;
	public Transform rightMarker;

	string shown;

	public virtual void Update() {
		string text = ActiveAtm && DogfightController.OverlayText != null ? DogfightController.OverlayText : "";
		if(text == shown)
			return;
		shown = text;
		TextFormater.FitTextWithinWidth(text, textObj, leftMarker, rightMarker);
	}
}
