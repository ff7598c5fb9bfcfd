using UnityEngine;
using System.IO;

/// <summary>
/// The save slots: slot n is "Save{n}.xml" in the save folder, and its backup, made every fifth
/// mission, is "Save{n}Backup.xml".
/// </summary>
public static class SaveLoadData
{
	public static SaveAccount currentSaveData;
	public static int currentSaveSlot = 0;
	// One entry per slot: true when the slot has a save file (set by CheckForUsedSlot).
	public static bool[] SlotStatus = new bool[3];
	/// <summary>
	/// The saves share the settings' folder.
	/// </summary>
	public static void SetSaveFolder()
	{
		saveLoadSettings.SetSaveFolder();
	}

	static string SlotFile(int slot)
	{
		return Path.Combine(saveLoadSettings.SaveFolder, "Save" + slot + ".xml");
	}

	static string BackupFile(int slot)
	{
		return Path.Combine(saveLoadSettings.SaveFolder, "Save" + slot + "Backup.xml");
	}

	/// <summary>
	/// Updates SlotStatus and returns each slot's name: the in-game date it is up to, or "" when
	/// the slot is free.
	/// </summary>
	public static string[] CheckForUsedSlot()
	{
		string[] names = new string[SlotStatus.Length];
		for (int i = 0; i < SlotStatus.Length; i++)
		{
			SlotStatus[i] = File.Exists(SlotFile(i));
			names[i] = SlotStatus[i] ? Translator.GetDate(Serialization.Deserialize<SaveAccount>(SlotFile(i)).MissionUpto) : string.Empty;
		}
		return names;
	}

	/// <summary>
	/// Reads the current slot; with no file there (a new game) the data in hand is kept.
	/// </summary>
	public static void FetchCurrentData()
	{
		if (File.Exists(SlotFile(currentSaveSlot)))
			currentSaveData = Serialization.Deserialize<SaveAccount>(SlotFile(currentSaveSlot));
	}

	public static void SaveCurrentData()
	{
		Serialization.Serialize(currentSaveData, SlotFile(currentSaveSlot));
		SlotStatus[currentSaveSlot] = true;
	}

	/// <summary>
	/// Deletes the slot's save and its backup; the data in hand is left as it is.
	/// </summary>
	public static void ClearSaveSlot(int slot)
	{
		File.Delete(SlotFile(slot));
		File.Delete(BackupFile(slot));
		SlotStatus[slot] = false;
	}

	public static void CreateBackup()
	{
		Serialization.Serialize(currentSaveData, BackupFile(currentSaveSlot));
	}

	public static bool IsThereBackup()
	{
		return File.Exists(BackupFile(currentSaveSlot));
	}

	/// <summary>
	/// Goes back to the backup: it becomes the data in hand and the slot's save.
	/// </summary>
	public static void RecoverBackup()
	{
		currentSaveData = Serialization.Deserialize<SaveAccount>(BackupFile(currentSaveSlot));
		SaveCurrentData();
	}

	/// <summary>
	/// The in-game date the backup is up to, as the revert question shows it.
	/// </summary>
	public static string GetBackupDate()
	{
		return Translator.GetDate(Serialization.Deserialize<SaveAccount>(BackupFile(currentSaveSlot)).MissionUpto);
	}
}
