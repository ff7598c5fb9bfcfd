using UnityEngine;

/// <summary>
/// State shared by the whole game, and the kind of device it runs on.
/// </summary>
public static class GlobalVars
{
	/// <summary>The pilot (index into the save's characters) being played.</summary>
	public static int PlayerSellected = 0;
	public static bool isAndroidConsole = false;
	public static bool DebugMode = false;
	public static bool steamOverlayVisible = false;
	/// <summary>Set from the mobile menu's test flag: the game then acts as on a mobile device.</summary>
	public static bool testingMobile = false;

	/// <summary>
	/// Mobile on Android and iPhone (or while testingMobile is set), PC everywhere else.
	/// </summary>
	public static buildDevices BuildDevice()
	{
		if (testingMobile || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			return buildDevices.Mobile;
		return buildDevices.PC;
	}

	/// <summary>
	/// Records the mission as flown, won or failed: the campaign moves on to the next one.
	/// </summary>
	public static void MissionComplete()
	{
		SaveLoadData.currentSaveData.MissionUpto += 1;
	}
}
