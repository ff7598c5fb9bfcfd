using UnityEngine;
using System.IO;

/// <summary>
/// Keeps the settings in memory and in "Settings.xml" in the save folder.
/// </summary>
public static class saveLoadSettings
{
	public static SettingsData currentSettingsData = new SettingsData();
	public static string SaveFolder = string.Empty;

	public static void SetSaveFolder()
	{
		SaveFolder = Application.persistentDataPath;
		Directory.CreateDirectory(SaveFolder);
	}

	static string SettingsFile()
	{
		if (SaveFolder == string.Empty)
			SetSaveFolder();
		return Path.Combine(SaveFolder, "Settings.xml");
	}

	public static void Serialize()
	{
		Serialization.Serialize(currentSettingsData, SettingsFile());
	}

	/// <summary>
	/// Reads the settings file; on a first run there is none, and the defaults are used.
	/// </summary>
	public static void DeserializeFunc()
	{
		if (File.Exists(SettingsFile()))
			currentSettingsData = Serialization.Deserialize<SettingsData>(SettingsFile());
		else
			currentSettingsData = new SettingsData();
	}
}
