using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lists fallen pilots and stretches a tiled background to fit the list length.
/// </summary>
[Serializable]
public class MemorialMenuHandle : MobileMenuHandle {
	
	public Transform listParent;
	
	public GameObject listItem;
	
	public float listItemHeight;
	public float repeateOriginalSizeY;

	public ScaleUsingCamera repeateScaleUsingCamera;
	public Renderer repeateSectionRenderer;
	public QuadSetAncher repeateQuadAncher;

	private List<GameObject> currentListItems;

	public MemorialMenuHandle() {
		this.listItemHeight = 50f;
		this.repeateOriginalSizeY = 158f;
		this.currentListItems = new List<GameObject>();
	}

	public override void StartMenu()
	{
		base.StartMenu();
		this.SetUpListItems();
	}

	public override void EndMenu()
	{
		base.EndMenu();
	}

	private void SetUpListItems()
	{
		// Clears any earlier list first so re-entering the menu does not stack duplicates.
		this.ClearList();
		if (this.listItem == null || this.listParent == null) {
			return;
		}
		float num = 0f;
		for (int i = 0; i < SaveLoadData.currentSaveData.Memorials.Count; i++) {
			GameObject original = (GameObject)UnityEngine.Object.Instantiate(this.listItem);
			if (original != null) {
				original.transform.parent = this.listParent;
				// Each item sits listItemHeight further along local Y. With the default of 50, the
				// third item is at 100.
				original.transform.localPosition = new Vector3(0f, num, 0f);
				MobileMemoriallistItem component = original.GetComponent<MobileMemoriallistItem>();
				if (component != null) {
					component.SetUpItem(Translator.TranslateRank(SaveLoadData.currentSaveData.Memorials[i].Kills) + " " + SaveLoadData.currentSaveData.Memorials[i].Name, Translator.ReturnFormatedDateFromInts(SaveLoadData.currentSaveData.Memorials[i].DeathDay, SaveLoadData.currentSaveData.Memorials[i].DeathMonth, SaveLoadData.currentSaveData.Memorials[i].DeathYear), SaveLoadData.currentSaveData.Memorials[i].Missions, SaveLoadData.currentSaveData.Memorials[i].Kills);
				}
				this.currentListItems.Add(original);
				num += this.listItemHeight;
			}
		}
		// Tile count is the list height over the section size, with at least 4 tiles. For example,
		// 20 items give 1000 / 158, so 6 tiles, while 5 items give 1, raised to 4.
		int num2 = (int)Mathf.Abs(num / this.repeateOriginalSizeY);
		if (num2 < 4) {
			num2 = 4;
		}
		this.SetUpBackgroundImage(num2);
	}

	/// <summary>
	/// Scales the background to the tile count and repeats the texture that many times on Y, then
	/// re-anchors it.
	/// </summary>
	private void SetUpBackgroundImage(int numberOfRepeatedSections)
	{
		if (this.repeateScaleUsingCamera != null && this.repeateSectionRenderer != null && this.repeateQuadAncher != null) {
			this.repeateScaleUsingCamera.originalTextureSize.y = this.repeateOriginalSizeY * numberOfRepeatedSections;
			this.repeateScaleUsingCamera.UpdateScale();
			Vector2 mainTextureScale = this.repeateSectionRenderer.material.mainTextureScale;
			mainTextureScale.y = (float)numberOfRepeatedSections;
			this.repeateSectionRenderer.material.mainTextureScale = mainTextureScale;
			this.repeateQuadAncher.UpdatePosition();
		}
	}

	private void ClearList()
	{
		foreach (object originalObject in this.currentListItems) {
			GameObject gameObject = (GameObject)originalObject;
			if (gameObject != null) {
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		this.currentListItems.Clear();
	}

}
