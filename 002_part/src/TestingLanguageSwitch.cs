using UnityEngine;

[System.Serializable]
// A simple test script switching languages based upon a variable setting:
public class TestingLanguageSwitch : MonoBehaviour {
	// The current language:
	public CurrentLanguage currentLang = CurrentLanguage.English;
	
	// The last language:
	private CurrentLanguage lastLang = CurrentLanguage.English;
	
	/// <summary>
	/// SetCurrentLangWithoutLoad is called so the translation table is not reloaded, which lets the
	/// language be switched from the inspector while testing.
	/// </summary>
	public virtual void Start (){
		// Set the language to default:
		Translator.SetCurrentLangWithoutLoad(currentLang);
		lastLang = currentLang;
	}
	
	public virtual void Update (){
		// Check to see if the currentlang has been updated this frame:
		if(currentLang != lastLang){
			// Update the language, but don't load the entire translation table:
			Translator.SetCurrentLangWithoutLoad(currentLang);
			lastLang = currentLang;
		}
	}
}
