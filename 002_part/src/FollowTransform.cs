/*
 * Copies another transform's position, local scale and rotation onto this object, once at Start
 * and then in LateUpdate, which runs after Update has moved the followed object. Each part can be
 * switched off on its own.
 */
using System;
using UnityEngine;

[Serializable()]
public class FollowTransform : MonoBehaviour {
	public Transform transformToFollow;

	public bool followPosition;
	public bool followLocalScale;
	public bool followRotation;
	
	public FollowTransform() {
		followPosition = true;
		followLocalScale = true;
		followRotation = true;
	}
	
	public void Start () {
		UpdateFollow();
	}
	
	public void LateUpdate () {
		UpdateFollow();
	}

	private Transform thisTrans;
		
	private void UpdateFollow () {
		if( thisTrans == null ) thisTrans = transform;
		if( thisTrans == null || transformToFollow == null ) return;
		
		if( followPosition && thisTrans.position != transformToFollow.position ) thisTrans.position = transformToFollow.position;
		// Local scale is copied as it stands, so different parent scales give different world
		// sizes.
		if( followLocalScale && thisTrans.localScale != transformToFollow.localScale ) thisTrans.localScale = transformToFollow.localScale;
		// Rotation takes the followed rotation and is rewritten every frame.
		if( followRotation ) thisTrans.rotation = transformToFollow.rotation;
	}
}
