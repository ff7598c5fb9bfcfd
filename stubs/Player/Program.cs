// Stand-in for the Unity player: it holds the game's first scene (the boot object, a Translator, and off PC
// the pad manager), runs it, and reports each scene the game then asks for. The scenes themselves are engine
// files that this project does not hold.
// Usage: Player [platform] [system language], e.g. Player Android German.
using System;
using System.IO;
using UnityEngine;

static class Program
{
	static void Main(string[] args)
	{
		if (args.Length > 0) Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[0]);
		if (args.Length > 1) Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[1]);
		Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
		Host.SceneLoaded = level => Console.WriteLine("scene: " + level);
		if (GlobalVars.BuildDevice() != buildDevices.PC) new GameObject("MogaControllerManager").AddComponent<Moga_Input>();
		new GameObject("Boot").AddComponent<Translator>();
		Host.Frame();
		Console.WriteLine("language: " + Translator.LanguageState + " (" + Translator.GetText("#May") + ")");
	}
}
