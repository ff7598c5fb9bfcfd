/*
 * Plays the click sound, then calls the SaveSlot method that matches saveMenuTask. Of the ten
 * tasks, only Load and Delete take a slot number, supplied by slotifTrue.
 */
using UnityEngine;

[System.Serializable]
public class SaveMenuAction : BaseAction
{
    public SaveSlot MenuTarg;
    /// <summary>
    /// new SaveMenuTasks() is Load, the first member, so an unset button acts as a load button.
    /// </summary>
    public SaveMenuTasks saveMenuTask = new SaveMenuTasks();
    public int slotifTrue = 0;
    
    
	public override void OnAction()
	{
        
        SFXSpawn.PlaySound(transform.position, new string[]{"Button Click Menu"}, tier.Tier3, 1);
        
		// These are separate ifs, but saveMenuTask holds one value, so exactly one call runs. For
		// example, a Delete button with slotifTrue 2 calls DeleteItem(2).
		if(saveMenuTask == SaveMenuTasks.Load       )      MenuTarg.LoadItem(slotifTrue);
		if(saveMenuTask == SaveMenuTasks.Delete       )    MenuTarg.DeleteItem(slotifTrue);
		if(saveMenuTask == SaveMenuTasks.DeleteYes       ) MenuTarg.DeleteYes();
		if(saveMenuTask == SaveMenuTasks.DeleteNo         ) MenuTarg.DeleteNo();
		if(saveMenuTask == SaveMenuTasks.DiffLeft         ) MenuTarg.DifficultyLeft();
		if(saveMenuTask == SaveMenuTasks.DiffRight       ) MenuTarg.DifficultyRight();
		if(saveMenuTask == SaveMenuTasks.Target             ) MenuTarg.TargetBtn();
        if(saveMenuTask == SaveMenuTasks.CancelNew         ) MenuTarg.CancelNew();
        if(saveMenuTask == SaveMenuTasks.OkNew            ) MenuTarg.OkNew();
        if(saveMenuTask == SaveMenuTasks.Back              ) MenuTarg.BackBtn();
	}

    /// <summary>
    /// Stored by integer value; new tasks go at the end to keep existing buttons on their task.
    /// </summary>
    [System.Serializable]
    public enum SaveMenuTasks
    {
        Load , Delete , DeleteYes , DeleteNo , DiffLeft , DiffRight , Target , CancelNew , OkNew , Back
    }
}
