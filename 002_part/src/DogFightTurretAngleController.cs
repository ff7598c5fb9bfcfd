using UnityEngine;

/// <summary>
/// An anti-aircraft gun ("Big Gun Dog Fight"): it takes its side, tagged "Player" for the allies
/// or "Enemy", and turns its gun towards the nearest plane or balloon of the other side within its
/// guns' reach, so they fire once it is in their cone.
/// </summary>
[System.Serializable]
public class DogFightTurretAngleController : MonoBehaviour {

	public bool Ally;
	public Transform gunRoot;
	public float TurnSpeed = 1;

	public virtual void Start() {
		tag = Ally ? "Player" : "Enemy";
		foreach(DogfightStandardGuns gun in GetComponentsInChildren<DogfightStandardGuns>(true))
			gun.EnemyFalseAllyTrue = Ally;
	}

	public virtual void Update() {
		if(DogfightController.GlobalSpeed == 0)
			return;
		Transform target = null;
		float nearest = 60 * DogfightController.LevelSize;
		foreach(GameObject plane in GameObject.FindGameObjectsWithTag(Ally ? "Enemy" : "Player")) {
			float dist = Vector3.Distance(plane.transform.position, gunRoot.position);
			if(dist <= nearest && plane.GetComponent(typeof(DogFightTurretAngleController)) == null) {
				target = plane.transform;
				nearest = dist;
			}
		}
		if(target != null)
			gunRoot.rotation = Quaternion.Lerp(gunRoot.rotation,
				Quaternion.LookRotation(target.position - gunRoot.position), Time.deltaTime * TurnSpeed);
	}
}
