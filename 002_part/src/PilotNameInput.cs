/*
 * Takes a pilot name from the on-screen keyboard, which is opened on enable for builds other than
 * PC. Each frame it shows that name in TextObject with blacklisted characters removed, and
 * disabling blanks the text. The character lists are static and are filled by Main, which has to
 * run before WhiteListText is used.
 */
using System;
using UnityEngine;

 [System.Serializable]
public class PilotNameInput : MonoBehaviour
{
	
	
	
	public TextMesh TextObject ;
	
	private TouchScreenKeyboard keyboard ;
	
	
	public bool Locked ;
	
	
	public bool Waited  ;
	
	
	public ControllerNavigationItem buttonTargetObject  ;
	
	
	public ControllerNavigationController menuController ;
	
	
	public string HoldString = "" ;
	
	
	public bool JustExitedEmpty ;
	
	[System.NonSerialized]
	public static string[] blackListChars ;
	 // Characters and symble that should not be in names or missions
	 // |,"/\,|
	
	[System.NonSerialized]
	public static string[] WhiteListedChars ;
	
	 
 public virtual void OnDisable (){
		// Blanking on disable means a re-enabled screen starts with an empty name until the
		// keyboard text is copied in again.
		TextObject.text = "" ;
	}
	
	 
 /// <summary>
 /// Removes every occurrence of each blacklisted string in turn, so "A|b/c" becomes "Abc"; an empty
 /// input stays empty.
 /// </summary>
 public static string WhiteListText ( string charIn  ) {
	
		for( var i = 0 ; i < blackListChars.Length ; i ++ ) 
		{
			charIn = charIn.Replace(blackListChars[i].ToString() , "") ;
		}

		return charIn  ;
	}
	
	 
 public virtual void SettupInput ( ){
		
		
		
		// Opens an empty keyboard of the default type, with autocorrection, multiline, secure and
		// alert all off and no placeholder. Each enable opens a new keyboard.
		if (GlobalVars.BuildDevice() != buildDevices.PC)
			keyboard = TouchScreenKeyboard.Open("" , TouchScreenKeyboardType.Default , false , false , false , false ,"") ;
		
		
	}
	
	 
 public virtual void OnEnable (){
		SettupInput() ;
	}
	
	 
 /// <summary>
 /// Shows what is typed on the keyboard, stripped of blacklisted characters, on TextObject, where
 /// the add-pilot screen reads the name.
 /// </summary>
 public virtual void Update (){
		// On PC no keyboard is opened, so TextObject keeps whatever text it already has.
		if (keyboard != null)
			TextObject.text = WhiteListText(keyboard.text) ;
	}
	
	 
 public virtual void Main (){
		
		
		
		
			// Inti The Character List
		 blackListChars = new string[8] ; 
		 // These static arrays are shared by every instance, so calling Main again just rebuilds
		 // the same lists.
		 blackListChars[0] = "|" ;
		 blackListChars[1] = "\\" ;
		 blackListChars[2] = "/" ;
		 blackListChars[3] = "\"" ;
		 blackListChars[4] = "@" ;
		 blackListChars[5] = ">" ;
		 blackListChars[6] = "<" ;
		 blackListChars[7] = "#" ;
		
		// Holds uppercase letters, lowercase letters and a space, in fifty-five slots.
		WhiteListedChars = new string[55]  ;
		WhiteListedChars[0] = "A" ;
		WhiteListedChars[1] = "B" ;
		WhiteListedChars[2] = "C" ;
		WhiteListedChars[3] = "D" ;
		WhiteListedChars[4] = "E" ;
		WhiteListedChars[5] = "F" ;
		WhiteListedChars[6] = "G" ;
		WhiteListedChars[7] = "H" ;
		WhiteListedChars[8] = "I" ;
		WhiteListedChars[9] = "J" ;
		WhiteListedChars[10] = "K" ;
		WhiteListedChars[11] = "L" ;
		WhiteListedChars[12] = "M" ;
		WhiteListedChars[13] = "N" ;
		WhiteListedChars[14] = "O" ;
		WhiteListedChars[15] = "P" ;
		WhiteListedChars[16] = "Q" ;
		 WhiteListedChars[17] = "U" ;
		WhiteListedChars[18] = "R" ;
		WhiteListedChars[19] = "S" ;
		WhiteListedChars[20] = "T" ;
		WhiteListedChars[21] = "V" ;
		WhiteListedChars[22] = "P" ;
		WhiteListedChars[23] = "W" ;
		WhiteListedChars[24] = "X" ;
		WhiteListedChars[25] = "Y" ;
		WhiteListedChars[26] = "Z" ;
		 
		WhiteListedChars[27] = "a" ;
		WhiteListedChars[28] = "b" ;
		WhiteListedChars[29] = "c" ;
		WhiteListedChars[30] = "d" ;
		WhiteListedChars[31] = "e" ;
		WhiteListedChars[32] = "f" ;
		WhiteListedChars[33] = "g" ;
		WhiteListedChars[34] = "h" ;
		WhiteListedChars[35] = "i" ;
		WhiteListedChars[36] = "j" ;
		WhiteListedChars[37] = "k" ;
		WhiteListedChars[38] = "l" ;
		WhiteListedChars[39] = "m" ;
		WhiteListedChars[40] = "n" ;
		WhiteListedChars[41] = "o" ;
		WhiteListedChars[42] = "p" ;
		WhiteListedChars[43] = "q" ;
		 WhiteListedChars[44] = "u" ;
		WhiteListedChars[45] = "r" ;
		WhiteListedChars[46] = "s" ;
		WhiteListedChars[47] = "t" ;
		WhiteListedChars[48] = "v" ;
		WhiteListedChars[49] = "p" ;
		WhiteListedChars[50] = "w" ;
		WhiteListedChars[51] = "x" ;
		WhiteListedChars[52] = "y" ;
		WhiteListedChars[53] = "z" ;
		WhiteListedChars[54] = " " ;
		
		
	
	}
}
