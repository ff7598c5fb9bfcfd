/*
 * Menu button that either loads a scene or clears saved data, chosen by the CutsceneLoading value
 * set on the component. Cutscene entries raise the static DebugCutscene flag before they load
 * their scene. The menu and alternate-ending entries lower it, so code in the loaded scene can
 * tell how it was reached. The two clear entries load nothing.
 */
using UnityEngine;
using System;

[System.Serializable]
public class CSshortcut : BaseAction
{
    /// <summary>
    /// Static, so it keeps its value across scene loads until another entry here changes it.
    /// </summary>
    public static bool DebugCutscene = false;

    public enum CutsceneLoadingItem
    {
        WrightBrothers,
        Intro,
        Takeoff,
        Barron,
        Patrol,
        Endgame,
        Death,
        ReturnToMenu,
        OpenCSMMenu,
        OpenAltEnding,
        ClearExit,
        ClearAchivements,
    }

    public CutsceneLoadingItem CutsceneLoading;
    public MainMenu menu;

    override public void OnAction()
    {
        // The tests are separate ifs, but only one can match because each compares the same field.
        // Clearing achievements does nothing if the scene has no AchievementManager.
        if (CutsceneLoading == CutsceneLoadingItem.ClearAchivements)
        {
            AchievementManager achievementManager = FindObjectOfType(typeof(AchievementManager)) as AchievementManager;
            if (achievementManager != null)
                achievementManager.ClearAchivements();
        }

        // DeleteAll removes every PlayerPrefs key for the game, not only achievement data.
        if (CutsceneLoading == CutsceneLoadingItem.ClearExit)
            PlayerPrefs.DeleteAll();
        if (CutsceneLoading == CutsceneLoadingItem.WrightBrothers)
        {
            DebugCutscene = true;
            Application.LoadLevel("WrightBrothers");
        }
        if (CutsceneLoading == CutsceneLoadingItem.Intro)
        {
            DebugCutscene = true;
            Application.LoadLevel("DogfightIntro");
        }
        if (CutsceneLoading == CutsceneLoadingItem.Takeoff)
        {
            DebugCutscene = true;
            Application.LoadLevel("TakeOff");
        }
        if (CutsceneLoading == CutsceneLoadingItem.Barron)
        {
            DebugCutscene = true;
            Application.LoadLevel("RedBarronChase");
        }
        if (CutsceneLoading == CutsceneLoadingItem.Patrol)
        {
            DebugCutscene = true;
            Application.LoadLevel("Patrol");
        }
        if (CutsceneLoading == CutsceneLoadingItem.Endgame)
        {
            DebugCutscene = true;
            Application.LoadLevel("End");
        }
        if (CutsceneLoading == CutsceneLoadingItem.Death)
        {
            DebugCutscene = true;
            Application.LoadLevel("Bustplane");
        }
        if (CutsceneLoading == CutsceneLoadingItem.ReturnToMenu)
        {
            DebugCutscene = false;
            Application.LoadLevel("MainMenu");
        }
        if (CutsceneLoading == CutsceneLoadingItem.OpenCSMMenu)
        {
            DebugCutscene = false;
            Application.LoadLevel("ViewCutscenes");
        }
        if (CutsceneLoading == CutsceneLoadingItem.OpenAltEnding)
        {
            DebugCutscene = false;
            Application.LoadLevel("End Alternate");
        }
    }
}
