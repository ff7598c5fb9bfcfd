/*
 * One memorial row showing a pilot's name, date, mission count and kill count in optional text
 * meshes.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileMemoriallistItem : MonoBehaviour {
	
	public TextMesh nameTextMesh;
	public TextMesh dateTextMesh;
	public TextMesh missionsTextMesh;
	public TextMesh killsTextMesh;

	public MobileMemoriallistItem() {
	}

	/// <summary>
	/// Fills each text mesh that is assigned and skips the rest. The two counts are shown with
	/// ToString.
	/// </summary>
	public virtual void SetUpItem(string name, string date, int missionCount, int killsCount)
	{
		if (this.nameTextMesh != null) {
			this.nameTextMesh.text = name;
		}
		if (this.dateTextMesh != null) {
			this.dateTextMesh.text = date;
		}
		if (this.missionsTextMesh != null) {
			this.missionsTextMesh.text = missionCount.ToString();
		}
		if (this.killsTextMesh != null) {
			this.killsTextMesh.text = killsCount.ToString();
		}
	}

	public virtual void Main()
	{
	}

}
