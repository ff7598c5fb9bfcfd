/*
 * Forwards a button press to the yes or no callback of its MobileYesNoCallBack, chosen by
 * isYesButton. With no manager assigned, the press does nothing.
 */
using System;
[Serializable]
public class MobileYesNoCallBackAction : BaseAction
{
	public bool isYesButton;
	public MobileYesNoCallBack callBackManager;
	public MobileYesNoCallBackAction()
	{
	}
	public override void OnAction()
	{
		if (callBackManager != null)
		{
			if (isYesButton)
			{
				callBackManager.CallYesCallBack();
			}
			else
			{
				callBackManager.CallNoCallBack();
			}
		}
	}
}
