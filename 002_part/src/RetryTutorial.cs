/*
 * Prints a debug line, then calls either YesRetryTutorial or NODontRetryTutorial on MenuTarg
 * according to saveMenuTask.
 */
using UnityEngine;

[System.Serializable]
public class RetryTutorial : BaseAction
{
    public ZenraviaScenes MenuTarg;
    /// <summary>
    /// new SaveMenuTasks() is the zero value, Yes, so a button left unset answers yes.
    /// </summary>
    public SaveMenuTasks saveMenuTask = new SaveMenuTasks();
    public int slotifTrue = 0;
    
    
	public override void OnAction()
	{

	print ( "DOWN");
	    if(saveMenuTask == SaveMenuTasks.Yes)
	    MenuTarg.YesRetryTutorial();
	    
		if(saveMenuTask == SaveMenuTasks.No)
		MenuTarg.NODontRetryTutorial();
	}

    [System.Serializable]
    public enum SaveMenuTasks
    {
        Yes , No
    }
}
