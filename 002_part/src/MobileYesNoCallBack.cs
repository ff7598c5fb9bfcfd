/*
 * Holds a yes and a no ICallable that a menu fills in, as SaveManagerHandle does in StartMenu.
 * Button actions then invoke them. An unset slot makes that press do nothing.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class MobileYesNoCallBack : MonoBehaviour
{
	public ICallable yesCallBack;
	public ICallable noCallBack;
	public MobileYesNoCallBack()
	{
	}
	public virtual void CallYesCallBack()
	{
		if (!RuntimeServices.EqualityOperator(yesCallBack, null))
		{
			yesCallBack.Call(new object[0]);
		}
	}
	public virtual void CallNoCallBack()
	{
		if (!RuntimeServices.EqualityOperator(noCallBack, null))
		{
			noCallBack.Call(new object[0]);
		}
	}
	public virtual void Main()
	{
	}
}
