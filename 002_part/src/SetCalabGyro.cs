/*
 * Calls GyroForceGet.SetGyroCenter each time the action fires. OnEnable does nothing.
 */
using UnityEngine;

[System.Serializable]
public class SetCalabGyro : BaseAction
{
    public Texture2D NormalTexture;
    public Texture2D DownTexture;
    public Transform visableTarget;
    public Options menu;

  
	public override void OnEnable()
	{
	}
	
	public override void OnAction()
	{
	    
        GyroForceGet.SetGyroCenter();
	    
	}


}
