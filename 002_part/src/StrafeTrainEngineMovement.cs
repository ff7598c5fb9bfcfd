/*
 * Engine of a train. Each frame, while the game is not paused and until the engine is destroyed,
 * it turns velocity into a per-frame displacement and passes it to next through UpdateMovement.
 */
using UnityEngine;

[System.Serializable]
public class StrafeTrainEngineMovement : BaseStrafeTrainMovement {
	
	public Vector3 velocity;
	
	public bool updateMovement;
	
	public StrafeTrainEngineMovement() {
		this.velocity = new Vector3(0, 0, 0);
		this.updateMovement = true;
	}
	
	public override void  Update() {
		base.Update();
		if(GameManager.GetInstance() == null) {
			return;
		}
		if(GameManager.GetInstance().GetIntroExcludedsPaused()) {
			return;
		}
		if(!this.updateMovement) {
			return;
		}
		// For example, a velocity of (0,0,10) at 60 fps gives about 0.17 units along z per frame.
		Vector3 movement = this.velocity * Time.deltaTime;
		if(this.next != null) {
			this.next.UpdateMovement(movement);
		}
	}
	
	/// <summary>
	/// After destruction it stops sending movement down the chain.
	/// </summary>
	public override void  OnDestroyedAction() {
		base.OnDestroyedAction();
		this.updateMovement = false;
	}
}
