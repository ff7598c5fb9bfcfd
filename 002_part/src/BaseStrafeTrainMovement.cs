using UnityEngine;

/// <summary>
/// One link of a train: it moves by what the link before it hands on, and hands the same on to the
/// next link.
/// </summary>
[System.Serializable]
public class BaseStrafeTrainMovement : MonoBehaviour {
	
	public BaseStrafeTrainMovement next;
	
	public virtual void Update() {
	}
	
	public virtual void UpdateMovement(Vector3 movement) {
		this.transform.position += movement;
		if(this.next != null) {
			this.next.UpdateMovement(movement);
		}
	}
	
	/// <summary>
	/// Called when the car this link moves is destroyed; a plain car is still pulled along.
	/// </summary>
	public virtual void OnDestroyedAction() {
	}
}
