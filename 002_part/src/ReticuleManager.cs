using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class ReticuleManager : MonoBehaviour
{
	/// <summary>
	/// Entries are never removed; destroyed reticules are skipped when the pause state is sent.
	/// </summary>
	private List<GroundTargetReticle> retuculeList;
	private GameManager gameManager;
	private bool isPaused;

	//keeps track of all the reticules in scene and passes the pause state on to them

	public ReticuleManager()
	{
		retuculeList = new List<GroundTargetReticle>();	
	}

	public virtual void GetNewReticule(GroundTargetReticle ret)
	{
		if(ret != null)
			retuculeList.Add(ret);
	}

	// Use this for initialization
	virtual public void Start()
	{
		GetGameManager();
	}

	// Update is called once per frame
	virtual public void Update()
	{
		// Pushes pause only on a change, so reticules are not told every frame.
		GetGameManager();
		if (gameManager != null)					
			if (gameManager.GetIntroExcludedsPaused() != isPaused)
			{
				isPaused = gameManager.GetIntroExcludedsPaused();
				SendUpdatedPaused();
			}
				
	}

	private void SendUpdatedPaused()
	{
		foreach (GroundTargetReticle reticle in retuculeList)
		{
			if (reticle != null)
			{
				reticle.SetPaused(isPaused);
			}
		}
	}

	private void GetGameManager()
	{
		if(gameManager == null)
			gameManager = GameManager.GetInstance();
	}
}
