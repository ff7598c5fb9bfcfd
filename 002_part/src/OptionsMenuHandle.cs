/*
 * Options menu for difficulty, targets, music and sound effects, with three tabs switched by
 * SwitchScene. Opening it loads the settings file and sets the controls from it and the save data.
 * Music and sound toggles save at once through callbacks, and EndMenu writes every control back
 * and saves both stores.
 */
using System;
using UnityEngine;

[Serializable]
public class OptionsMenuHandle : MobileMenuHandle {
	
	public MobileMenuManager menuManager;
	public MultiButtonSelectManager difficultySelection;
	public ToggleButtonAction musicToggleAction;
	public ToggleButtonAction sfxToggleAction;
	public ToggleButtonAction targetsToggleAction;
	public GameObject optionsMainTab;
	public GameObject optionsExtraTab;
	public GameObject optionsExtraTiltTab;
	private bool lastVolumeToggle;
	public MobileMusicManager musicManager;

	public OptionsMenuHandle() {
	}

	public virtual void SwitchScene(SwitchMobileMenuOptions sceneVar)
	{
		// Each other option shows exactly one of the three tabs and hides the other two.
		if (sceneVar == SwitchMobileMenuOptions.exit) {
			return;
		}
		if (sceneVar == SwitchMobileMenuOptions.sub) {
			this.optionsMainTab.SetActive(false);
			this.optionsExtraTab.SetActive(true);
			this.optionsExtraTiltTab.SetActive(false);
			return;
		}
		if (sceneVar == SwitchMobileMenuOptions.main) {
			this.optionsMainTab.SetActive(true);
			this.optionsExtraTab.SetActive(false);
			this.optionsExtraTiltTab.SetActive(false);
			return;
		}
		if (sceneVar == SwitchMobileMenuOptions.tiltsub) {
			this.optionsMainTab.SetActive(false);
			this.optionsExtraTab.SetActive(false);
			this.optionsExtraTiltTab.SetActive(true);
		}
	}

	public override void StartMenu()
	{
		base.StartMenu();
		this.LoadSetings();
		if (this.difficultySelection != null) {
			this.difficultySelection.SetSelected(SaveLoadData.currentSaveData.Difficulty);
		}
		if (this.targetsToggleAction != null) {
			this.targetsToggleAction.SetToggle(SaveLoadData.currentSaveData.Targets);
		}
		if (this.musicToggleAction != null) {
			// Stored volumes are read as on when above 0.5, and toggles write back 1 or 0.
			this.musicToggleAction.SetToggle(saveLoadSettings.currentSettingsData.volumeMusic > 0.5f);
			// The callbacks replace any set on an earlier open, so they do not pile up.
			this.musicToggleAction.toggledCallBack = new MenuCallable(() => this.SaveMusicVolume(this.musicToggleAction.GetToggle()));
			this.lastVolumeToggle = this.musicToggleAction.GetToggle();
		}
		if (this.sfxToggleAction != null) {
			this.sfxToggleAction.SetToggle(saveLoadSettings.currentSettingsData.volumeSFX > 0.5f);
			this.sfxToggleAction.toggledCallBack = new MenuCallable(() => this.SaveSFXVolume(this.sfxToggleAction.GetToggle()));
		}
	}

	public override void EndMenu()
	{
		base.EndMenu();
		if (this.difficultySelection != null) {
			SaveLoadData.currentSaveData.Difficulty = this.difficultySelection.currentSelected;
		}
		if (this.targetsToggleAction != null) {
			SaveLoadData.currentSaveData.Targets = this.targetsToggleAction.GetToggle();
		}
		if (this.musicToggleAction != null) {
			saveLoadSettings.currentSettingsData.volumeMusic = ((!this.musicToggleAction.GetToggle()) ? 0f : 1f);
		}
		if (this.sfxToggleAction != null) {
			saveLoadSettings.currentSettingsData.volumeSFX = ((!this.sfxToggleAction.GetToggle()) ? 0f : 1f);
		}
		this.SaveSetings();
	}

	private void SaveMusicVolume(bool soundOn)
	{
		if (this.musicToggleAction != null) {
			saveLoadSettings.currentSettingsData.volumeMusic = ((!this.musicToggleAction.GetToggle()) ? 0f : 1f); 
		}
		this.SaveSetings();
		// Turning music off stops all music through a MobileMusicManager, found in the scene if
		// none is assigned. Turning it on asks the menu manager to start this menu's track again.
		if (!soundOn) {
			if (this.musicManager == null) {
				this.musicManager = UnityEngine.Object.FindObjectOfType<MobileMusicManager>();
			}
			if (this.musicManager != null) {
				this.musicManager.StopAllMusic();
			}
		} else if (this.menuManager != null) {
			this.menuManager.StartMusicTrackFromHandle(this);
		}
	}

	private void SaveSFXVolume(bool soundOn)
	{
		if (this.sfxToggleAction != null) {
			saveLoadSettings.currentSettingsData.volumeSFX = ((!this.sfxToggleAction.GetToggle()) ? 0f : 1f);
			this.SaveSetings();
		}
	}

	private void SaveSetings()
	{
		// The game save is written alongside the settings on every call, including each toggle
		// change.
		SaveLoadData.SaveCurrentData();
		// An empty save folder is first set via SetSaveFolder, both here and before loading.
		if (saveLoadSettings.SaveFolder == string.Empty) {
			saveLoadSettings.SetSaveFolder();
		}
		saveLoadSettings.Serialize();
	}

	private void LoadSetings()
	{
		if (saveLoadSettings.SaveFolder == string.Empty) {
			saveLoadSettings.SetSaveFolder();
		}
		saveLoadSettings.DeserializeFunc();
	}

	/// <summary>
	/// Tab choices for SwitchScene: exit changes nothing, and main, sub and tiltsub each show one
	/// tab.
	/// </summary>
	[Serializable]
	public enum SwitchMobileMenuOptions {
		exit,
		main,
		sub,
		tiltsub
	}
}
