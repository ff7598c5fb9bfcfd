/*
 * Each frame, sets Systemparticlay's speed to 0 while DogfightController.GlobalSpeed is zero and
 * to 1 otherwise, which freezes and resumes the animation.
 */
using UnityEngine;

[System.Serializable]
public class DogfightAnimationPause : MonoBehaviour {

	public Animator Systemparticlay;

	public virtual void Start() {
		Systemparticlay = (Animator)gameObject.GetComponent(typeof(Animator));
	}

	public virtual void Update() {
	
		if(Systemparticlay!=null)
		{
			if(DogfightController.GlobalSpeed != 0){
				Systemparticlay.speed=1;
			}
			else
			{
				Systemparticlay.speed=0;
			
			}
		}
	}

}
