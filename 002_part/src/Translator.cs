/*
 * Holds the game's localized text in one static table and picks the language for it.
 * LoadIntoMemoryText reads the Translations resource and fills myHashtable with the column for
 * LanguageState. GetText and the helpers around it turn keys built from mission numbers, ranks,
 * dates and ending types into display strings. The set and get language methods write a
 * three-letter code into saveLoadSettings, reload the table and choose the next scene, so
 * LanguageState must be set before each reload.
 */
using UnityEngine ;
using System.Collections ;

[System.Serializable]
public class Translator : MonoBehaviour 
{
	/// <summary>
	/// Chooses the translation column: LoadIntoMemoryText reads column (int)LanguageState + 1, so
	/// changing this alters no text until the table is reloaded.
	/// </summary>
	[System.NonSerialized]
	public static CurrentLanguage LanguageState = CurrentLanguage.English;
	/// <summary>
	/// Maps each first-column key of Translations to its text in the current language; loads write
	/// into it row by row without clearing it first.
	/// </summary>
	[System.NonSerialized]
	public static Hashtable myHashtable = new Hashtable();
	/// <summary>
	/// When true, SetCurrentLang clears it and returns to an options scene instead of moving on to
	/// the first-run scenes.
	/// </summary>
	[System.NonSerialized]
	public static bool SetLanguageInOptions = false;
	[System.NonSerialized]
	public static string [] TextArray;
	/// <summary>
	/// The first scene's start-up: the settings and the save folder, then the language and the
	/// next scene (GetCurrentLang).
	/// </summary>
	public virtual void  Start ()
	{
		saveLoadSettings.SetSaveFolder();
		// GetCurrentLang reads currentSettingsData.language, so the saved settings have to be
		// loaded before it runs.
		saveLoadSettings.DeserializeFunc();
		BindingTest.LinkGamepad();
		GetCurrentLang();
	}
	
	public virtual void  Update ()
	{
	}
	
	/// <summary>
	/// Same mapping as SetCurrentLang: it saves the code and reloads the table, but it loads no
	/// scene. An enum value outside the seven cases changes neither field, yet the settings are
	/// still saved and the table reloaded.
	/// </summary>
	public static  void  SetCurrentLangWithoutLoad ( CurrentLanguage SellectedLang   )
	{
		switch(SellectedLang)
		{
		case CurrentLanguage.English:
			saveLoadSettings.currentSettingsData.language = "Eng";
			LanguageState = CurrentLanguage.English;	
			break;
		case CurrentLanguage.French:
			saveLoadSettings.currentSettingsData.language = "Fra";
			LanguageState = CurrentLanguage.French;	
			break;
		case CurrentLanguage.Italian:
			saveLoadSettings.currentSettingsData.language = "Iti";
			LanguageState = CurrentLanguage.Italian;	
			break;
		case CurrentLanguage.German:
			saveLoadSettings.currentSettingsData.language = "Ger";
			LanguageState = CurrentLanguage.German;	
			break;
		case CurrentLanguage.Russian:
			saveLoadSettings.currentSettingsData.language = "Rus";
			LanguageState = CurrentLanguage.Russian;	
			break;
		case CurrentLanguage.Spanish:
			saveLoadSettings.currentSettingsData.language = "Spa";
			LanguageState = CurrentLanguage.Spanish;	
			break;
		case CurrentLanguage.Chinese:
			saveLoadSettings.currentSettingsData.language = "Chi";
			LanguageState = CurrentLanguage.Chinese;	
			break;
		}
		// The reload reads the LanguageState set by the switch, so it has to stay after it.
		saveLoadSettings.Serialize();
		LoadIntoMemoryText();
	}
	
	/// <summary>
	/// Applies a language the player picked. It stores the code, saves the settings and reloads the
	/// text, then loads a scene chosen by SetLanguageInOptions and the build device.
	/// </summary>
	public static  void  SetCurrentLang ( CurrentLanguage SellectedLang   )
	{
		switch(SellectedLang)
		{
		case CurrentLanguage.English:
			saveLoadSettings.currentSettingsData.language = "Eng";
			LanguageState = CurrentLanguage.English;	
			break;
		case CurrentLanguage.French:
			saveLoadSettings.currentSettingsData.language = "Fra";
			LanguageState = CurrentLanguage.French;	
			break;
		case CurrentLanguage.Italian:
			saveLoadSettings.currentSettingsData.language = "Iti";
			LanguageState = CurrentLanguage.Italian;	
			break;
		case CurrentLanguage.German:
			saveLoadSettings.currentSettingsData.language = "Ger";
			LanguageState = CurrentLanguage.German;	
			break;
		case CurrentLanguage.Russian:
			saveLoadSettings.currentSettingsData.language = "Rus";
			LanguageState = CurrentLanguage.Russian;	
			break;
		case CurrentLanguage.Spanish:
			saveLoadSettings.currentSettingsData.language = "Spa";
			LanguageState = CurrentLanguage.Spanish;	
			break;
		case CurrentLanguage.Chinese:
			saveLoadSettings.currentSettingsData.language = "Chi";
			LanguageState = CurrentLanguage.Chinese;	
			break;
		}
		saveLoadSettings.Serialize();
		
		
		// Coming from options: the flag is cleared so the next call takes the first-run path, then
		// OptionsMenuiPad loads on non-PC builds and OptionsMenu on PC.
		if(SetLanguageInOptions == true)
		{
			SetLanguageInOptions = false;
			LoadIntoMemoryText();
			if(GlobalVars.BuildDevice() != buildDevices.PC)
			Application.LoadLevel("OptionsMenuiPad") ;
			else
			Application.LoadLevel("OptionsMenu") ;
		}
		else
		{
			// First-run path: non-PC builds go on to the controller setup scene, and PC builds go
			// straight to the splash screens.
			LoadIntoMemoryText();
			if(GlobalVars.BuildDevice() != buildDevices.PC)
			Application.LoadLevel("ControllTypeSet") ;
			else
			Application.LoadLevel("SplashScreens") ;
		}
	}
	
	/// <summary>
	/// Sets the language at start-up. A recognised saved code goes straight to the splash screens,
	/// and "Chi" counts only on Android console builds. Otherwise non-PC builds try the system
	/// language. An unmatched system language, or a PC build, falls back to English and opens
	/// language selection.
	/// </summary>
	public static  void  GetCurrentLang ()
	{
		if(saveLoadSettings.currentSettingsData.language == "Eng")
		{
			LanguageState = CurrentLanguage.English;
			LoadIntoMemoryText();
			Application.LoadLevel("SplashScreens") ;
		}
		else if(saveLoadSettings.currentSettingsData.language == "Fra")
		{
			LanguageState = CurrentLanguage.French;
			LoadIntoMemoryText();
			Application.LoadLevel("SplashScreens") ;
		}
		else if(saveLoadSettings.currentSettingsData.language == "Iti")
		{
			LanguageState = CurrentLanguage.Italian;
			LoadIntoMemoryText();
			Application.LoadLevel("SplashScreens") ;
		}
		else if(saveLoadSettings.currentSettingsData.language == "Ger")
		{
			LanguageState = CurrentLanguage.German;
			LoadIntoMemoryText();
			Application.LoadLevel("SplashScreens") ;
		}
		else if(saveLoadSettings.currentSettingsData.language == "Rus")
		{
			LanguageState = CurrentLanguage.Russian;
			LoadIntoMemoryText();
			Application.LoadLevel("SplashScreens") ;
		}
		else if(saveLoadSettings.currentSettingsData.language == "Spa")
		{
			LanguageState = CurrentLanguage.Spanish;
			LoadIntoMemoryText();
			Application.LoadLevel("SplashScreens") ;
		}
		else if(saveLoadSettings.currentSettingsData.language == "Chi" && GlobalVars.isAndroidConsole == true)
		{
			LanguageState = CurrentLanguage.Chinese;
			LoadIntoMemoryText();
			Application.LoadLevel("SplashScreens") ;
		}
		else
		
		 if(GlobalVars.BuildDevice() != buildDevices.PC)
		{
		  // No usable saved code: the device's system language is followed and its code is written
		  // to the settings data without serializing. Android console builds then go to the splash
		  // screens, and other builds to controller setup.
		  if(Application.systemLanguage == SystemLanguage.English)
		   {
			    LanguageState = CurrentLanguage.English;
			    LoadIntoMemoryText();
			   if(GlobalVars.isAndroidConsole == true)
			   Application.LoadLevel("SplashScreens") ;
			   else
				Application.LoadLevel("ControllTypeSet") ;
			    saveLoadSettings.currentSettingsData.language = "Eng";
		   }
		   else if(Application.systemLanguage == SystemLanguage.French)
		   {
			    LanguageState = CurrentLanguage.French;
			    LoadIntoMemoryText();
			   if(GlobalVars.isAndroidConsole == true)
			   Application.LoadLevel("SplashScreens") ;
			   else
				Application.LoadLevel("ControllTypeSet") ;
			    saveLoadSettings.currentSettingsData.language = "Fra";
		   }
		   else if(Application.systemLanguage == SystemLanguage.Italian)
		   {
			    LanguageState = CurrentLanguage.Italian;
			    LoadIntoMemoryText();
			   if(GlobalVars.isAndroidConsole == true)
			   Application.LoadLevel("SplashScreens") ;
			   else
				Application.LoadLevel("ControllTypeSet") ;
			    saveLoadSettings.currentSettingsData.language = "Iti";
		   }
		   else if(Application.systemLanguage == SystemLanguage.German)
		   {
			    LanguageState = CurrentLanguage.German;
			    LoadIntoMemoryText();
			   if(GlobalVars.isAndroidConsole == true)
			   Application.LoadLevel("SplashScreens") ;
			   else
				Application.LoadLevel("ControllTypeSet") ;
			    saveLoadSettings.currentSettingsData.language = "Ger";
		   }
		   else if(Application.systemLanguage == SystemLanguage.Russian)
		   {
			    LanguageState = CurrentLanguage.Russian;
			    LoadIntoMemoryText();
			   if(GlobalVars.isAndroidConsole == true)
			   Application.LoadLevel("SplashScreens") ;
			   else
				Application.LoadLevel("ControllTypeSet") ;
			    saveLoadSettings.currentSettingsData.language = "Rus";
		   }
		   else if(Application.systemLanguage == SystemLanguage.Spanish)
		   {
			    LanguageState = CurrentLanguage.Spanish;
			    LoadIntoMemoryText();
			   if(GlobalVars.isAndroidConsole == true)
			   Application.LoadLevel("SplashScreens") ;
			   else
				Application.LoadLevel("ControllTypeSet") ;
			    saveLoadSettings.currentSettingsData.language = "Spa";
		   }
		    else if(Application.systemLanguage == SystemLanguage.Chinese && GlobalVars.isAndroidConsole == true)
		   {
			    LanguageState = CurrentLanguage.Chinese;
			    LoadIntoMemoryText();
			   if(GlobalVars.isAndroidConsole == true)
			   Application.LoadLevel("SplashScreens") ;
			   else
				Application.LoadLevel("ControllTypeSet") ;
			    saveLoadSettings.currentSettingsData.language = "Chi";
		   }
		   else
		   {
			    // The system language is not one of the supported ones. English text is loaded so
			    // the selection screen can be read. Mobile builds open the Language page of the
			    // Mobile Menu scene through MobileMenuManager.loadMenu; other builds load the
			    // Language scene.
			    LanguageState = CurrentLanguage.English;
			    LoadIntoMemoryText();
			     if(GlobalVars.BuildDevice() == buildDevices.Mobile )
				    {
					   MobileMenuManager.loadMenu = "Language";
					Application.LoadLevel("Mobile Menu") ;
				    }
				else
					Application.LoadLevel("Language") ;
		   }
		}
		else
		{
			    // PC builds without a saved code never consult the system language; they land on
			    // language selection with English text.
			    LanguageState = CurrentLanguage.English;
			    LoadIntoMemoryText();
			     if(GlobalVars.BuildDevice() == buildDevices.Mobile )
				    {
					   MobileMenuManager.loadMenu = "Language";
					Application.LoadLevel("Mobile Menu") ;
				    }
				else
					Application.LoadLevel("Language") ;
		}
	}
	
	/// <summary>
	/// Mission numbers below 44 give Luxeuil, 44 to 172 give Amiens, and 173 and up give Rheims;
	/// e.g. 100 gives Amiens.
	/// </summary>
	public static string  GetMissionBase ( int MissionNbr   )
	{
		if(MissionNbr >= 44)
		{
			string BaseText ;
			if(MissionNbr >= 173)
			{
				BaseText = "Rheims";
			}
			else
			{
				BaseText = "Amiens";
			}
			return BaseText ;
		}
		else
		{
			return "Luxeuil" ;
		}
	}
	
	public static string  GetSkillRankName ( int SkillType ,   int Value   )
	{
		string SkillName = null ;
		// Values outside 1..SkillAjust.MaxSkill give the fixed text OUR. In range, SkillType 0 to
		// 3 picks #FlyingSkill, #MechSkill, #StaminaSkill or #ShootingSkill with the value
		// appended; e.g. type 1 and value 3 reads #MechSkill3. Any other type returns null.
		if(Value > SkillAjust.MaxSkill || Value < 1)
		{
			SkillName = "OUR" ;
		}	
		else if(SkillType == 0)
		{
			SkillName = GetText("#FlyingSkill" + Value.ToString());
		}
		else if(SkillType == 1)
		{
			SkillName = GetText("#MechSkill" + Value.ToString());
		}
		else if(SkillType == 2)
		{
			SkillName = GetText("#StaminaSkill" + Value.ToString());
		}
		else if(SkillType == 3)
		{
			SkillName = GetText("#ShootingSkill" + Value.ToString());
		}
		return SkillName ;
	}
	
	/// <summary>
	/// Picks a random day between the date of mission MissionUpto and the next mission's date, both
	/// ends included, and formats it with ReturnFormatedDate. Each raw date is day/month/year text
	/// under the key "Dat" plus the mission number.
	/// </summary>
	public static string  GetRandomDate ()
	{
		string [] DateFrom = GetText ("Dat" + (SaveLoadData.currentSaveData).MissionUpto.ToString()).Split(new char[]{'/'});
		
		string DayNumberFrom = DateFrom[0] ;
		string MonthNumberFrom = DateFrom[1] ;
		
		string [] DateTo = GetText ("Dat" + ((SaveLoadData.currentSaveData).MissionUpto + 1).ToString()).Split(new char[]{'/'});
		
		string DayNumberTo = DateTo[0];
		string MonthNumberTo = DateTo[1] ;
		
		UnityScript.Lang.Array CycledDates = new UnityScript.Lang.Array();
		int Max;
		int i ;
		
		
		
		
		// Same month: every day from the first day to the second is added; e.g. days 3 to 7 give
		// five candidates.
		if(MonthNumberFrom == MonthNumberTo)
		{
			print(MonthNumberFrom + "|" + MonthNumberTo);
			int day = int.Parse(DayNumberFrom);
			 Max = int.Parse(DayNumberTo);
			for( i = day ;  i <= (Max) ;  i++)
			{
				CycledDates.Push(ReturnFormatedDate(i.ToString() + "/" + MonthNumberFrom + "/" + DateFrom[2]));
			}
		}
		
		// The month changes: the rest of the first month up to its length from the table below
		// (February counts 28), then days 1 to the end day of the next month. E.g. a 30-day month
		// from day 29 to day 2 gives 29, 30, 1, 2. Every candidate uses the year of the first
		// date.
		if(MonthNumberFrom != MonthNumberTo)
		{
			int day2 = int.Parse(DayNumberFrom);
			int LastDay = 0;
			if(MonthNumberFrom == "1") LastDay = 31;
			if(MonthNumberFrom == "2") LastDay = 28;
			if(MonthNumberFrom == "3") LastDay = 31;
			if(MonthNumberFrom == "4") LastDay = 30;
			if(MonthNumberFrom == "5") LastDay = 31;
			if(MonthNumberFrom == "6") LastDay = 30;
			if(MonthNumberFrom == "7") LastDay = 31;
			if(MonthNumberFrom == "8") LastDay = 31;
			if(MonthNumberFrom == "9") LastDay = 30;
			if(MonthNumberFrom == "10") LastDay = 31;
			if(MonthNumberFrom == "11") LastDay = 30;
			if(MonthNumberFrom == "12") LastDay = 31;
			for(i = day2 ;  i <= (LastDay) ;  i++)
			{
				CycledDates.Push(ReturnFormatedDate(i.ToString() + "/" + MonthNumberFrom + "/" + DateFrom[2]));
			
			}
			int LastDay1 = int.Parse(DayNumberTo);
			for(i = 1 ;  i <= LastDay1 ;  i++)
			{
				CycledDates.Push(ReturnFormatedDate(i.ToString() + "/" + MonthNumberTo + "/" + DateFrom[2]));
			
			}
			
		}
		
		// Random.Range with ints excludes the upper bound, so each stored index can be picked.
		return CycledDates[Random.Range(0,(CycledDates.length ))] as string ;
	}
		
	
	public static string  GetRawDate ( int MissionNo   )
	{
		return GetText("Dat" + MissionNo.ToString());
	}
	
	public static string  GetDate ( int MissionNo   )
	{
		return ReturnFormatedDate (GetText("Dat" + MissionNo.ToString()));
	}
	
	/// <summary>
	/// Gives "day MonthName year" with the month name from its translation key; a month outside
	/// 1..12 leaves the name empty.
	/// </summary>
	public static string  ReturnFormatedDateFromInts ( int day ,   int month ,   int year   )
	{
		string MonthsName = string.Empty;
		if(month == 1) MonthsName = GetText ("#January");
		if(month == 2) MonthsName = GetText ("#February");
		if(month == 3) MonthsName = GetText ("#March");
		if(month == 4) MonthsName = GetText ("#April");
		if(month == 5) MonthsName = GetText ("#May");
		if(month == 6) MonthsName = GetText ("#June");
		if(month == 7) MonthsName = GetText ("#July");
		if(month == 8) MonthsName = GetText ("#August");
		if(month == 9) MonthsName = GetText ("#September");
		if(month == 10) MonthsName = GetText ("#October");
		if(month == 11) MonthsName = GetText ("#November");
		if(month == 12) MonthsName = GetText ("#December");
		
		return day.ToString() + " " + MonthsName + " " + year.ToString() ;
	}
	
	/// <summary>
	/// Formats day/month/year text as "day MonthName year"; e.g. parts 5, 3 and a year give 5, the
	/// #March text and that year. The day part must parse as an integer, because int.Parse throws
	/// otherwise. Fewer than three parts makes the indexing throw.
	/// </summary>
	public static string  ReturnFormatedDate ( string UnformatedText   )
	{
		string [] SplitText = UnformatedText.Split(new char[]{'/'});
		string MonthText = string.Empty;
		string DayText = string.Empty;
		
		if(int.Parse(SplitText[0]) <= 9)
			DayText = SplitText[0].ToString();
		else
			DayText = SplitText[0].ToString();
		
		if(SplitText[1] == "1") MonthText = GetText ("#January");
		if(SplitText[1] == "2") MonthText = GetText ("#February");
		if(SplitText[1] == "3") MonthText = GetText ("#March");
		if(SplitText[1] == "4") MonthText = GetText ("#April");
		if(SplitText[1] == "5") MonthText = GetText ("#May");
		if(SplitText[1] == "6") MonthText = GetText ("#June");
		if(SplitText[1] == "7") MonthText = GetText ("#July");
		if(SplitText[1] == "8") MonthText = GetText ("#August");
		if(SplitText[1] == "9") MonthText = GetText ("#September");
		if(SplitText[1] == "10") MonthText = GetText ("#October");
		if(SplitText[1] == "11") MonthText = GetText ("#November");
		if(SplitText[1] == "12") MonthText = GetText ("#December");
		return DayText + " " + MonthText + " " + SplitText[2] ;
	}
	
	/// <summary>
	/// Maps the text codes 0 and 1 to the two lowest rank names; anything else returns the literal
	/// Null, not a lookup.
	/// </summary>
	public static string  Translate ( string TranslationItem   )
	{
		if(TranslationItem == "0")
		{
			return GetText("#SecLuit") ;
		}
		else if(TranslationItem == "1")
		{
			return GetText("#Luit") ;
		}
		else
		{
			return "Null" ;
		}
	}
	
	/// <summary>
	/// Maps a target type name, a few aliases included, to its display text; an unknown name
	/// returns null rather than GetText's missing-key text.
	/// </summary>
	public static string  GetStrafeTarg ( string RequestedTarg   )
	{
		for( int i = 0 ;  i < RequestedTarg.Length ;  i++)
		{
		}
		if(RequestedTarg == "INFANTRY")
		{
			return GetText("#Infantry");
		}
		else if(RequestedTarg == "TRUCK")
		{
			return GetText("#Truck");
		}
		else if(RequestedTarg == "TRUCK_MEDIC" || RequestedTarg == "MEDIC_TRUCK")
		{
			return GetText("#TruckMedic");
		}
		else if(RequestedTarg == "TRUCK_ARTILLERY")
		{
			return GetText("#TruckArt");
		}
		else if(RequestedTarg == "TRAIN")
		{
			return GetText("#TRAIN");
		}
		else if(RequestedTarg == "TRAIN_ARTILLERY")
		{
			return GetText("#TRAINArt");
		}
		else if(RequestedTarg == "TRAIN_CARRAGE")
		{
			return GetText("#TRAINCar");
		}
		else if(RequestedTarg == "BUILDING")
		{
			return GetText("#Tent");
		}
		else if(RequestedTarg == "BUILDING_MEDIC" || RequestedTarg == "MEDIC_BUILDING")
		{
			return GetText("MEDIC_BUILDING");
		}
		else if(RequestedTarg == "FODDER")
		{
			return GetText("#Supplies");
		}
		else if(RequestedTarg == "SHIP" || RequestedTarg == "BATTLE_SHIP")
		{
			return GetText("#Supplies");
		}
		else if(RequestedTarg == "SUBMARINE")
		{
			return GetText("#BombTarg22");
		}
		else if(RequestedTarg == "ARTILLERY" || RequestedTarg == "AA_TURRET")
		{
			return GetText("#Artillary");
		}
		else if(RequestedTarg == "BOMBING_AIRCRAFT" 
               	|| RequestedTarg == "STATIC_PLANE" 
               	|| RequestedTarg == "DYNAMIC_PLANE" 
                    || RequestedTarg == "AIR_ATTACKERS")
		{
			return GetText("#BOMBING_AIRCRAFT");
		}
		else
		{
			return null ;
		}
	}
	
	/// <summary>
	/// Rank bands by value: below 13 #SecLuit, 13 to 27 #Luit, 28 to 33 #Capt, 34 to 66 #Maj, 67
	/// and up #Leui; e.g. 30 gives #Capt.
	/// </summary>
	public static string  TranslateRank ( int ValueIn )
	{
		if( ValueIn >= 13)
		{
			if(ValueIn >= 28 )
			{
				if(ValueIn >= 34 )
				{
					if(ValueIn >= 67 )
					{
						return GetText("#Leui") ;
					}
					else
					{
						return GetText("#Maj") ;
					}
				}
				else
				{
					return GetText("#Capt") ;
				}
			}
			else
			{
				return GetText("#Luit") ;
			}
		}
		else
		{
			return GetText("#SecLuit") ;
		}
	}
	
	/// <summary>
	/// State codes 0, 1, 2 and 11 have texts; any other code returns the literal Null.
	/// </summary>
	public static string  PersonState ( int StateReq   )
	{
		if(StateReq == 0)
		{
			return GetText("#Ok") ;
		}
		else if(StateReq == 1)
		{
			return GetText("#KIA") ;
		}
		else if(StateReq == 2)
		{
			return GetText("#Ditch") ;
		}
		else if(StateReq == 11)
		{
			return GetText("#SDown") ;
		}
		else
		{
			return "Null" ;
		}
	}
	
	/// <summary>
	/// Looks a key up in myHashtable after swapping a few tutorial keys for their Mob versions;
	/// #Timetojoin is swapped only when the build is not an Android console. A key with no string
	/// entry gives "MISSINGNO - " plus the key actually looked up, so gaps show as text rather than
	/// as null.
	/// </summary>
	public static string  GetText ( string HashFind   )
	{
		
		if(HashFind == "#TutJoin")
			HashFind = "#TutJoinMob"; 
		else if(HashFind == "#TutClickTraining")
			HashFind = "#TutClickTrainingMob"; 
		else if(HashFind == "#TutorialMisstionStartl3")
			HashFind = "#TutorialMisstionStartl3Mob"; 
		else if(HashFind == "#TutorialMisstionStartSingleLine")
			HashFind = "#TutorialMisstionStartSingleLineMob"; 
		else if(HashFind == "#Timetojoin")
		{
				if(GlobalVars.isAndroidConsole == false)
				HashFind = "#TimetojoinMob" ;
		}
		
		 if(myHashtable[HashFind] as string != null)
			 return myHashtable[HashFind] as string ;
		else
			return "MISSINGNO - " + HashFind ;
	}
	
	/// <summary>
	/// Rebuilds the key table for LanguageState from the Translations text resource. Each newline
	/// starts a row of '|'-separated fields, with the key first and one text per language after it.
	/// </summary>
	public static  void  LoadIntoMemoryText ()
	{
		TextAsset TranslationsFile = Resources.Load("Translations") as TextAsset ;
		string [] RawData = TranslationsFile.text.Split(new char[]{'\n'});
		for(int i = 0; i < RawData.Length ; i++)
		{
			
			string[] Columns = RawData[i].Split(new char[]{'|'});
			// Rows without exactly eight fields, blank lines included, are logged with their row
			// index and skipped; a row with an empty key is skipped silently.
			if(Columns.Length == 8)
			{
				// Column 0 holds the key, so the language index is offset by one; e.g. a
				// LanguageState whose integer value is 2 reads column 3.
				if(Columns[0] != string.Empty) myHashtable[Columns[0]] = Columns[(int)LanguageState+1];
			}
			else
				print("ERROR AT " + i + " - " + Columns.Length);
		}
	}
	
	/// <summary>
	/// The objective texts of the mission in hand: "Obj" and "SubObj" plus Diary.CurrentMissionID.
	/// </summary>
	public static string  GetCurrentObjective ()
	{
		return GetText("Obj" + Diary.CurrentMissionID.ToString());
	}
	
	public static string  GetCurrentSubObjective ()
	{
		return GetText("SubObj" + Diary.CurrentMissionID.ToString());
	}
	
	/// <summary>
	/// The wingmen of the mission in hand, one "rank name" line each; empty with no wingmen.
	/// </summary>
	public static string  GetMembersJoining ()
	{
		string Members = string.Empty;
		if(Diary.PilotsInMission == string.Empty) return Members;
		// PilotsInMission is a '|'-separated list of pilot numbers, and each must parse as an int.
		// E.g. "3|7" gives two lines, pilot 3 then pilot 7, each ending in a newline.
		foreach(string Pilot in Diary.PilotsInMission.Split('|'))
			Members += SquadronRec.GenerateSpecificRank(int.Parse(Pilot)) + " " + SquadronRec.GetSpecificName(int.Parse(Pilot)) + "\n";
		return Members;
	}
	
	/// <summary>
	/// Chooses ending text by type. Some dogfight types add a random suffix: Range(0,11) gives
	/// #DogUnconVic0 to #DogUnconVic10, Range(0,4) gives #DogVicLosses0 to 3, and Range(0,2) gives
	/// 0 or 1. DogShotNoneWin always uses #DogVicLosses0. The strafe and bomb types map one-to-one
	/// to keys of the same name, and any other type gives ERROR.
	/// </summary>
	public static string  GetMissionEnding ( EndingTypes EndingType   )
	{
		int Variant = 0 ;
		
		string EndText ;
		if(EndingType == EndingTypes.DogLostNoneWin)
		{
			Variant = UnityEngine.Random.Range(0,11);
			EndText = GetText ("#DogUnconVic"+ Variant) ;
		}
		else if(EndingType == EndingTypes.DogAllWingmenDead)
		{
			Variant = UnityEngine.Random.Range(0,4);
			EndText = GetText ("#DogVicLosses" + Variant) ;
		}
		else if (EndingType == EndingTypes.DogShotNoneWin)
		{
			EndText = GetText ("#DogVicLosses0") ;
		}
		else if (EndingType == EndingTypes.DogFailure)
		{
			EndText = GetText ("#DogFaill") ;
		}
		else if (EndingType == EndingTypes.DogKilledAlly)
		{
			Variant = UnityEngine.Random.Range(0,2);
			EndText = GetText ("#DogRepp" + Variant) ;
		}
		else if (EndingType == EndingTypes.DogShotDown)
		{
			EndText = GetText ("#DogShotDown") ;
		}
		else if (EndingType == EndingTypes.DogDitch)
		{
			Variant = UnityEngine.Random.Range(0,2);
			EndText = GetText ("#DogDitch" + Variant) ;
		}
		else
		EndText = EndingType == EndingTypes.StrafeVic?GetText ("#StrafeVic") :EndingType == EndingTypes.StrafeVicHD? GetText ("#StrafeVicHD") : EndingType == EndingTypes.StrafeFail? GetText ("#StrafeFail") :  EndingType == EndingTypes.StrafeShotDown? GetText ("#StrafeShotDown") :  EndingType == EndingTypes.BombVic? GetText ("#BombVic") :  EndingType == EndingTypes.BombFail? GetText ("#BombFail") :EndingType == EndingTypes.BombShot? GetText ("#BombShot") :"ERROR";
		
		return EndText ;
	}
	
	/// <summary>
	/// Reads myHashtable directly instead of going through GetText, so a missing key returns null
	/// rather than the MISSINGNO text, and no Mob key swap applies. Codes 1 to 7 select the message
	/// as marked beside each branch; other codes give the literal Null.
	/// </summary>
	public static string  GetRandomMissionEndMsg ( int EndConditions   )
	{
		int Variant = 0 ;
		print(EndConditions);
		string EndMsg = "Null" ;
		if(EndConditions == 1 )//Gun
		{
			EndMsg = myHashtable["#GunJam"] as string ;
		} 
		else if(EndConditions == 2 )//Death
		{
			// Range(0,3) gives 0 to 2, so the Variant == 3 branch is never reached.
			Variant = UnityEngine.Random.Range(0,3);
			if(Variant == 0 )
			{
				EndMsg = myHashtable["#Death01"] as string ;
			}
			else if(Variant == 1 )
			{
				EndMsg = myHashtable["#Death02"] as string ;
			}
			else if(Variant == 2 )
			{
				EndMsg = myHashtable["#Death03"] as string ;
			}
			else if(Variant == 3 )
			{
				EndMsg = myHashtable["#Death04"] as string ;
			}
		}
		else if(EndConditions == 3 )//Ditch
		{
			// Range(0,2) gives 0 to 1, so the Variant == 2 branch is never reached.
			Variant = UnityEngine.Random.Range(0,2);
			if(Variant == 0 )
			{
				EndMsg = myHashtable["#Ditch01"] as string ;
			}
			else if(Variant == 1 )
			{
				EndMsg = myHashtable["#Ditch02"] as string ;
			}
			else if(Variant == 2 )
			{
				EndMsg = myHashtable["#Ditch03"] as string ;
			}
		}
		else if(EndConditions == 4 )//Fail
		{
			EndMsg = myHashtable["#MissionFail"] as string ;
		}
		else if(EndConditions == 5 )//dogfight wingmen dead
		{
			EndMsg = myHashtable["#DogfightVictoryWithLosses"] as string ;
		}
		else if(EndConditions == 6 )//dogfight no wingmen dead
		{
			EndMsg = myHashtable["#DogfightVictoryWithoutLosses"] as string ;
		}
		else if(EndConditions == 7 )//was shot down
		{
			print(myHashtable["#WasShotDown"] as string);
			EndMsg = myHashtable["#WasShotDown"] as string ;
		}
		else
			EndMsg = "Null" ;
		
		return EndMsg ;
	}
}
