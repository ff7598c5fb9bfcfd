/*
 * Button action that passes its configured language, English by default, to
 * Translator.SetCurrentLangWithoutLoad.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileChooseLanguageAction : BaseAction {
	
	public CurrentLanguage language;
	
	public MobileChooseLanguageAction() {
		this.language = CurrentLanguage.English;
	}

	public override void OnAction()
	{
		Translator.SetCurrentLangWithoutLoad(this.language);
	}

}
