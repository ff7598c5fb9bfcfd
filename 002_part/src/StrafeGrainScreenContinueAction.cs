/*
 * Each frame, checks whether the menu OK or shoot binding was pressed. On a press it calls
 * GameManager.FlickScreenContinue, then the optional objectCreator's action. OnAction fetches the
 * GameManager again if Start found none, and returns quietly if there is still none.
 */
using UnityEngine;

[System.Serializable]
public class StrafeGrainScreenContinueAction : BaseAction
{
    private GameManager gameManager;
    
    public CreateObjectAction objectCreator;
    
    
    	public override void Start()
    	{
    		gameManager = GameManager.GetInstance();
    	}
	
    	public override void Update()
    	{
		
            if(BindingTest.ButtonDownGet(InputRequest.MenuNavOk) || BindingTest.ButtonDownGet(InputRequest.SHOOT))
            {
                OnAction();
                if(objectCreator != null)
                objectCreator.OnAction();
            }
    	    
    	}


	public override void OnAction()
	{
	    if(gameManager == null)
	    {
	        gameManager = GameManager.GetInstance();
	        if(gameManager == null)
	        return;
	    }
	    
	    gameManager.FlickScreenContinue();
	}
	
	
}
