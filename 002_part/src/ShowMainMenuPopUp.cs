/*
 * Activates popupRoot, then fills its texts from Translator. The title is set directly. The body
 * goes to TextFormater along with the left and right transforms, which it fits the text between.
 * Each text is skipped if its references are missing.
 */
using UnityEngine;

[System.Serializable]
public class ShowMainMenuPopUp : BaseAction
{
    public GameObject popupRoot;
    
    /// <summary>
    /// Translator keys passed to Translator.GetText, not the text shown.
    /// </summary>
    public string translatorTitle = string.Empty;
    public TextMesh titleText;
    public string translatorBody = string.Empty;
    public TextMesh bodyText;
    
    public Transform textLeft;
    public Transform textRight;

	public override void OnAction()
	{
        if(popupRoot == null)
        {
            return;
        }
        
        popupRoot.SetActive(true);
        
        if(titleText != null)
        {
            titleText.text = Translator.GetText(translatorTitle);
        }
        
        if(bodyText != null && textLeft != null && textRight != null)
        {
            TextFormater.FitTextWithinWidth(Translator.GetText(translatorBody), bodyText, textLeft, textRight);
        }
	}
}
