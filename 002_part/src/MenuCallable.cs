/*
 * Wraps a parameterless Action as a Boo ICallable so that C# methods can fill the menus' callback
 * slots.
 */
using System;
using Boo.Lang;
public class MenuCallable : ICallable
{
	private readonly Action action;
	public MenuCallable(Action action)
	{
		this.action = action;
	}
	/// <summary>
	/// The arguments are ignored and the result is always null. With no action set, the call does
	/// nothing.
	/// </summary>
	public object Call(object[] args)
	{
		if (action != null)
		{
			action();
		}
		return null;
	}
}
