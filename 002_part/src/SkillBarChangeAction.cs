/*
 * Plays the click sound, then passes the LeftRight flag and the SkillChosen index to
 * MainMenu.SkillButtonPressed.
 */
using UnityEngine;

[System.Serializable]
public class SkillBarChangeAction : BaseAction
{
    public bool LeftRight;
    public int SkillChosen;
    public MainMenu MainMenuScript;
    
	public override void OnAction()
	{
        SFXSpawn.PlaySound(transform.position, new string[]{"Button Click Menu"}, tier.Tier3, 1);
	    
	    MainMenuScript.SkillButtonPressed(LeftRight, SkillChosen);
	}
}
