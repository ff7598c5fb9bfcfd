/*
 * Declares two delegate types, one parameterless and one taking a GameObject.
 */
using UnityEngine;

public class BasicDelegates : MonoBehaviour 
{
	public delegate void BlankDelegate();
	public delegate void GameObjectDelegate(GameObject go);
}
