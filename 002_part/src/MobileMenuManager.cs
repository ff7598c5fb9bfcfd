/*
 * Switches menus with a state machine that advances once per frame. ChangeMenu queues a named
 * MobileMenuHandle and starts a fade out, during which the overlay's alpha rises to 1 over
 * fadeTime. SwitchingUpdate then ends the old menu and starts the new one with its background. The
 * overlay fades back to 0, and new requests are accepted again only in SHOWING. StartCallBackFade
 * runs the same fade but calls a stored ICallable at full fade instead of switching. The state
 * starts as SWITCHING, so the first Update shows the menu that Start picked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class MobileMenuManager : MonoBehaviour
{
	/// <summary>
	/// Being static, this value is shared by every manager instance. It names the menu that Start
	/// opens and records in history.
	/// </summary>
	[NonSerialized]
	public static string loadMenu = "Flight School";
	public bool test;
	public string testName;
	public GameObject fadeRoot;
	public Renderer fadeImage;
	public float fadeTime;
	/// <summary>
	/// Seconds elapsed in the current fade phase. It is reset to 0 at each phase change.
	/// </summary>
	private float currentFadetime;
	public Renderer backgroundImageRenderer;
	public ScaleUsingCamera backgroundScaler;
	public List<MobileMenuHandle> menuHandlers;
	private CurrentMenuState menuState;
	private MobileMenuHandle currentMenu;
	private MobileMenuHandle nextMenu;
	/// <summary>
	/// Set by StartCallBackFade and called in the CALL_BACK_SWITCH frame. It is not cleared
	/// afterwards.
	/// </summary>
	private Boo.Lang.ICallable callbackFunction;
	public bool mobileTesting;
	public List<string> menuHistory;
	public GameObject tutorialRoot;
	public MobileMenuTutorialManager tutorialManager;
	public MobileMusicManager musicManager;
	public MobileMenuManager()
	{
		testName = string.Empty;
		fadeTime = 1f;
		menuHandlers = new List<MobileMenuHandle>();
		menuState = CurrentMenuState.SWITCHING;
		menuHistory = new List<string>();
	}
	/// <summary>
	/// Returns false while any fade or switch is running, or when no handler has that name, so a
	/// second request cannot break into a transition. Music, history and tutorial state update
	/// right away, before the fade finishes.
	/// </summary>
	public virtual bool ChangeMenu(string menuName)
	{
		if (menuState != CurrentMenuState.SHOWING)
		{
			return false;
		}
		nextMenu = FindLevelFromName(menuName);
		if (nextMenu == null)
		{
			return false;
		}
		currentFadetime = 0f;
		menuState = CurrentMenuState.FADING_OUT;
		StartMusicTrackFromHandle(nextMenu);
		AddItemToMenuHistory(menuName);
		EnableMobileTutorial();
		return true;
	}
	/// <summary>
	/// This does not check menuState and always returns false. At full fade the callback runs
	/// instead of a menu switch, so the current menu stays active.
	/// </summary>
	public virtual bool StartCallBackFade(Boo.Lang.ICallable callbackFun)
	{
		callbackFunction = callbackFun;
		currentFadetime = 0f;
		menuState = CurrentMenuState.CALL_BACK_FADE_OUT;
		return false;
	}
	/// <summary>
	/// Only selects the first menu. Its StartMenu call happens in the first Update, through the
	/// initial SWITCHING state. Save data is fetched before EnableMobileTutorial reads it.
	/// </summary>
	public virtual void Start()
	{
		Debug.Log("Remove Translator.LoadIntoMemoryText() line and add it to the intro splash screen!");
		Translator.LoadIntoMemoryText();
		GlobalVars.testingMobile = mobileTesting;
		nextMenu = FindLevelFromName(loadMenu);
		AddItemToMenuHistory(loadMenu);
		SaveLoadData.FetchCurrentData();
		StartMusicTrackFromHandle(nextMenu);
		EnableMobileTutorial();
	}
	public virtual void Update()
	{
		// Inspector toggle: it requests one switch to testName and then clears itself.
		if (test)
		{
			ChangeMenu(testName);
			test = !test;
		}
		// The two fade-out states share FadingOutUpdate and the two fade-in states share
		// FadingInUpdate. FadingOutUpdate reads the state to decide where to go next.
		switch (menuState)
		{
		case CurrentMenuState.SHOWING:
			ShowingUpdate();
			break;
		case CurrentMenuState.FADING_IN:
			FadingInUpdate();
			break;
		case CurrentMenuState.FADING_OUT:
			FadingOutUpdate();
			break;
		case CurrentMenuState.SWITCHING:
			SwitchingUpdate();
			break;
		case CurrentMenuState.CALL_BACK_FADE_OUT:
			FadingOutUpdate();
			break;
		case CurrentMenuState.CALL_BACK_SWITCH:
			CallbackSwitchUpdate();
			break;
		case CurrentMenuState.CALL_BACK_FADE_IN:
			FadingInUpdate();
			break;
		default:
			break;
		}
	}
	private void ShowingUpdate()
	{
	}
	private void FadingInUpdate()
	{
		currentFadetime += Time.deltaTime;
		// InverseLerp from fadeTime down to 0 clamps and falls as time passes. With fadeTime 1 and
		// 0.25 s elapsed, alpha is 0.75; at 1 s it is 0, which hides the overlay.
		SetFadeAmmount(Mathf.InverseLerp(fadeTime, 0f, currentFadetime));
		if (currentFadetime >= fadeTime)
		{
			menuState = CurrentMenuState.SHOWING;
			currentFadetime = 0f;
		}
	}
	private void FadingOutUpdate()
	{
		currentFadetime += Time.deltaTime;
		// Alpha rises from 0 to 1. For example, 0.4 s into a 1 s fade gives 0.4.
		SetFadeAmmount(Mathf.InverseLerp(0f, fadeTime, currentFadetime));
		if (currentFadetime >= fadeTime)
		{
			// A plain fade-out leads to a menu switch, while the callback fade-out leads to
			// running the callback.
			if (menuState == CurrentMenuState.FADING_OUT)
			{
				menuState = CurrentMenuState.SWITCHING;
			}
			else
			{
				menuState = CurrentMenuState.CALL_BACK_SWITCH;
			}
			currentFadetime = 0f;
		}
	}
	private void CallbackSwitchUpdate()
	{
		// This state lasts a single frame, so the callback runs once and the fade-in begins on the
		// next frame.
		if (!RuntimeServices.EqualityOperator(callbackFunction, null))
		{
			callbackFunction.Call(new object[0]);
		}
		menuState = CurrentMenuState.CALL_BACK_FADE_IN;
	}
	/// <summary>
	/// Runs for one frame at full fade. The old menu ends before the new one starts, then
	/// currentMenu advances and the fade-in begins. If nextMenu is null, no menu root is active
	/// afterwards.
	/// </summary>
	private void SwitchingUpdate()
	{
		if (currentMenu != null)
		{
			currentMenu.EndMenu();
		}
		if (nextMenu != null)
		{
			nextMenu.StartMenu();
		}
		SetBackground(nextMenu);
		currentMenu = nextMenu;
		menuState = CurrentMenuState.FADING_IN;
	}
	/// <summary>
	/// Any value above zero activates the overlay and writes the alpha into its material colour,
	/// keeping RGB. Zero deactivates the overlay. Nothing happens unless both fadeRoot and
	/// fadeImage are set.
	/// </summary>
	private void SetFadeAmmount(float val)
	{
		if (fadeRoot != null && fadeImage != null)
		{
			if (val > 0f)
			{
				if (!fadeRoot.active)
				{
					fadeRoot.SetActive(true);
				}
				Color color = fadeImage.material.color;
				color.a = val;
				fadeImage.material.color = color;
			}
			else
			{
				fadeRoot.SetActive(false);
			}
		}
	}
	/// <summary>
	/// A handler with no background image keeps the previous texture and size.
	/// </summary>
	private void SetBackground(MobileMenuHandle handler)
	{
		if (backgroundImageRenderer != null && handler != null && backgroundScaler != null && handler.backgroundImage != null)
		{
			backgroundImageRenderer.material.mainTexture = handler.backgroundImage;
			backgroundScaler.originalTextureSize = handler.backgroundImageSize;
		}
	}
	/// <summary>
	/// Linear scan that returns the first non-null handler whose name matches exactly, with case
	/// counted. Returns null if none matches.
	/// </summary>
	private MobileMenuHandle FindLevelFromName(string menuName)
	{
		for (int i = 0; i < menuHandlers.Count; i++)
		{
			if (menuHandlers[i] != null && menuHandlers[i].menuName.Equals(menuName))
			{
				return menuHandlers[i];
			}
		}
		return null;
	}
	/// <summary>
	/// Keeps names unique with the latest visit last, and caps the list at 10. Revisiting a name
	/// moves it to the end, and an 11th name drops the entry at index 0.
	/// </summary>
	private void AddItemToMenuHistory(string menuName)
	{
		if (menuHistory.Contains(menuName))
		{
			menuHistory.Remove(menuName);
		}
		menuHistory.Add(menuName);
		while (menuHistory.Count > 10)
		{
			menuHistory.RemoveAt(0);
		}
	}
	/// <summary>
	/// Returns -1 for a name not in the history. A higher index means a more recent visit.
	/// </summary>
	public virtual int GetIndexOfName(string menuName)
	{
		return menuHistory.IndexOf(menuName);
	}
	/// <summary>
	/// A TutorialProgress of -1 hides the tutorial root, and any other value shows it. Nothing
	/// changes when no save data is loaded or tutorialRoot is unset.
	/// </summary>
	public virtual void EnableMobileTutorial()
	{
		if (!RuntimeServices.EqualityOperator(SaveLoadData.currentSaveData, null) && tutorialRoot != null)
		{
			if (SaveLoadData.currentSaveData.TutorialProgress != -1)
			{
				tutorialRoot.SetActive(true);
			}
			else
			{
				tutorialRoot.SetActive(false);
			}
		}
	}
	public virtual void StartTutorialSection(string currentScreen)
	{
		if (!RuntimeServices.EqualityOperator(SaveLoadData.currentSaveData, null) && SaveLoadData.currentSaveData.TutorialProgress != -1 && tutorialManager != null)
		{
			tutorialManager.ShowTutorialBasedOnSaveData(currentScreen);
		}
	}
	/// <summary>
	/// Looks up the music manager lazily. It scans every MobileMusicManager, keeps the last one
	/// flagged firstAudioManager, and caches it. A handle with shouldChangeMusicTrack off leaves
	/// the current music playing, and an empty track name stops all music.
	/// </summary>
	public virtual void StartMusicTrackFromHandle(MobileMenuHandle handle)
	{
		if (musicManager == null)
		{
			MobileMusicManager[] musicManagers = UnityEngine.Object.FindObjectsOfType<MobileMusicManager>();
			for (int i = 0; i < musicManagers.Length; i++)
			{
				if (musicManagers[i].firstAudioManager)
				{
					musicManager = musicManagers[i];
				}
			}
		}
		if (musicManager != null && handle != null && handle.shouldChangeMusicTrack)
		{
			string musicTrack = handle.GetMusicTrack();
			if (musicTrack.Length > 0)
			{
				musicManager.StartMusicTrack(musicTrack);
			}
			else
			{
				musicManager.StopAllMusic();
			}
		}
	}
	public virtual void Main()
	{
	}
}
