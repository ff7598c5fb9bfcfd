/*
 * Prints LeftRight, then passes it as the direction to VolumeBarController.VolumeButtonDown.
 */
using UnityEngine;

[System.Serializable]
public class VolumeBarButton : BaseAction
{

    public VolumeBarController VolumeBarCont;
    public bool LeftRight;
    
	public override void OnAction()
	{
	print (LeftRight);
	    VolumeBarCont.VolumeButtonDown(LeftRight);
	}
}
