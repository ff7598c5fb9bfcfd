/*
 * Eases a control surface's local x rotation toward a mid, up or down angle chosen by
 * NotorUporDown (0, 1 or 2), and pins local y and z to YRot and ZRot every frame.
 */
using UnityEngine;

[System.Serializable]
public class FlapStatus : MonoBehaviour {

	public float YRot = 0;
		public float ZRot = 0; 
		public int NotorUporDown = 0;
		public float MidRotation = 0;
		public float UpRotation = 20;
		public float DownRotation = 340;



	/// <summary>
	/// Each frame covers deltaTime*5 of the remaining angle, about 8 percent at 60 fps. LerpAngle
	/// takes the short way round, so 340 acts as 20 below zero. A NotorUporDown value outside 0 to
	/// 2 leaves newValue at 0 and snaps x to zero.
	/// </summary>
	public virtual void Update() {

		float newValue = 0;

		if(NotorUporDown == 0)
		{
		newValue = Mathf.LerpAngle(transform.localEulerAngles.x, MidRotation, Time.deltaTime * 5);
		}
		if(NotorUporDown == 1)
		{
			
			newValue = Mathf.LerpAngle(transform.localEulerAngles.x, UpRotation, Time.deltaTime * 5);
		}
		if(NotorUporDown == 2)
		{
			
			newValue = Mathf.LerpAngle(transform.localEulerAngles.x, DownRotation,Time.deltaTime * 5);
		}

		transform.localEulerAngles = new Vector3(newValue ,
	                                            transform.localEulerAngles.y, 
	                                            transform.localEulerAngles.z);

		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x ,
		                                         YRot, 
		                                         transform.localEulerAngles.z);

		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x ,
		                                         transform.localEulerAngles.y, 
		                                         ZRot);
	}

}
