/*
 * Memorial wall that builds one list row per entry in the save's Memorials. Rows are stacked
 * listItemHeight apart under listParent. A repeating background texture is then stretched to cover
 * the rows, using at least four tiles.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MemorialMenuHandle : MobileMenuHandle {
	
	public Transform listParent;
	
	public GameObject listItem;
	
	public float listItemHeight;
	/// <summary>
	/// Height of one background tile, used both to count tiles and to size the scaled texture.
	/// </summary>
	public float repeateOriginalSizeY;

	public ScaleUsingCamera repeateScaleUsingCamera;
	public Renderer repeateSectionRenderer;
	public QuadSetAncher repeateQuadAncher;

	/// <summary>
	/// Rows from the last build, destroyed before each rebuild so reopening the menu does not
	/// duplicate them.
	/// </summary>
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
		// Old rows are removed before the null check, so a missing prefab or parent still leaves
		// the list empty.
		this.ClearList();
		if (this.listItem == null || this.listParent == null) {
			return;
		}
		float itemY = 0f;
		for (int i = 0; i < SaveLoadData.currentSaveData.Memorials.Count; i++) {
			GameObject memorialItem = (GameObject)UnityEngine.Object.Instantiate(this.listItem);
			if (memorialItem != null) {
				memorialItem.transform.parent = this.listParent;
				memorialItem.transform.localPosition = new Vector3(0f, itemY, 0f);
				MobileMemoriallistItem memorialListItem = memorialItem.GetComponent<MobileMemoriallistItem>();
				if (memorialListItem != null) {
					// TranslateRank takes the memorial's kill count, and its result prefixes the
					// name. The date comes from day, month and year.
					memorialListItem.SetUpItem(Translator.TranslateRank(SaveLoadData.currentSaveData.Memorials[i].Kills) + " " + SaveLoadData.currentSaveData.Memorials[i].Name, Translator.ReturnFormatedDateFromInts(SaveLoadData.currentSaveData.Memorials[i].DeathDay, SaveLoadData.currentSaveData.Memorials[i].DeathMonth, SaveLoadData.currentSaveData.Memorials[i].DeathYear), SaveLoadData.currentSaveData.Memorials[i].Missions, SaveLoadData.currentSaveData.Memorials[i].Kills);
				}
				this.currentListItems.Add(memorialItem);
				itemY += this.listItemHeight;
			}
		}
		// With the defaults, 20 rows give 1000 / 158 = 6.33, truncated to 6 tiles. Twelve rows
		// give 600 / 158 = 3.79, truncated to 3 and raised to the minimum of 4.
		int tileCount = (int)Mathf.Abs(itemY / this.repeateOriginalSizeY);
		if (tileCount < 4) {
			tileCount = 4;
		}
		this.SetUpBackgroundImage(tileCount);
	}

	private void SetUpBackgroundImage(int numberOfRepeatedSections)
	{
		if (this.repeateScaleUsingCamera != null && this.repeateSectionRenderer != null && this.repeateQuadAncher != null) {
			// The texture's original height and the material's vertical tiling both scale by the
			// tile count. UpdatePosition then runs after the scale changes.
			this.repeateScaleUsingCamera.originalTextureSize.y = this.repeateOriginalSizeY * numberOfRepeatedSections;
			this.repeateScaleUsingCamera.UpdateScale();
			Vector2 mainTextureScale = this.repeateSectionRenderer.material.mainTextureScale;
			mainTextureScale.y = numberOfRepeatedSections;
			this.repeateSectionRenderer.material.mainTextureScale = mainTextureScale;
			this.repeateQuadAncher.UpdatePosition();
		}
	}

	private void ClearList()
	{
		foreach (GameObject listItemObject in this.currentListItems) {
			if (listItemObject != null) {
				UnityEngine.Object.Destroy(listItemObject);
			}
		}
		this.currentListItems.Clear();
	}

}
