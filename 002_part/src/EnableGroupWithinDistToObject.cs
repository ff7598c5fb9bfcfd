/*
 * Every frame, switches each child on or off by its distance from a target transform. Child
 * positions are recorded once at Start, so a child that moves later is still judged by where it
 * began.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class ObjectLocationTransformPair {
	public GameObject obj;
	public Vector3 location;
}

[Serializable()]
public class EnableGroupWithinDistToObject : MonoBehaviour {
	public	Transform targetObject;
	public	float enableWithin;
	
	public	List<ObjectLocationTransformPair> objectToEnable;
	
	public EnableGroupWithinDistToObject() {
		enableWithin = 400;
		objectToEnable = new List< ObjectLocationTransformPair >();
	}
	
	public void Start () {
		foreach( Transform child in transform ) {
			ObjectLocationTransformPair objData = new ObjectLocationTransformPair();
			objData.obj = child.gameObject;
			objData.location = child.position;
			objectToEnable.Add( objData );
		}
	}
	
	public void Update () {
		foreach( ObjectLocationTransformPair objData in objectToEnable ) {
			// The comparison is strictly less than, so with the default of 400 a child exactly 400
			// units away is switched off.
			objData.obj.SetActive( Vector3.Distance( targetObject.position, objData.location ) < enableWithin );
		}
	}
}
