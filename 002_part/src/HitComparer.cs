/*
 * Orders RaycastHit values by ascending distance, for use with sorting calls that take an
 * IComparer.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class HitComparer : IComparer<RaycastHit> 
{

	public HitComparer()
	{
	}
	//Sort by distance
	public virtual int Compare(RaycastHit a, RaycastHit b)
	{
		// Returns 1 when a is farther, -1 when a is nearer and 0 when equal. For example,
		// distances 2 and 5 give -1.
		return a.distance<=b.distance?a.distance>=b.distance?0:-1:1;
	}
}
