/*
 * Adds each frame's time until timeToActivate is reached, then on the following Update activates
 * target once; with no target assigned, nothing counts or fires.
 */
using UnityEngine;

[System.Serializable]
public class ActivateAfterTime : MonoBehaviour {

	public float timeToActivate;
	public GameObject target;

	private float currentTime;
	private bool activated;

	// Use this for initialization
	public virtual void Start () {
		currentTime = 0;
		activated = false;
	}
	
	// Update is called once per frame
	public virtual void Update () {

		if(!target)
			return;

		if(activated)
			return;

		if(currentTime < timeToActivate)
		{
			currentTime += Time.deltaTime;
		}
		else if(!activated)
		{
			target.SetActive(true);
			activated = true;
		}
	}
}
