using UnityEngine;

/// <summary>
/// Shows the live model while alive and the dead model once not.
/// </summary>
[System.Serializable]
public class EnemyLiveDeadSwitch : MonoBehaviour {
	
	public GameObject liveModel;
	
	public GameObject deadModel;
	
	public bool alive = true;
	
	public virtual void Update() {
		if(this.liveModel != null) {
			this.liveModel.SetActive(this.alive);
		}
		if(this.deadModel != null) {
			this.deadModel.SetActive(!this.alive);
		}
	}
}
