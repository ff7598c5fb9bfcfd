using UnityEngine;

/// <summary>
/// The tracer a gun shows for a shot: it flies along the gun's line with the shot's spread and
/// then goes. The hit itself is the gun's ray cast.
/// </summary>
[System.Serializable]
public class Bullet : MonoBehaviour {

	public float XOffset;
	public float YOffset;
	public float Speed = 100;
	public float LifeTime = 1;

	public virtual void Update() {
		if(DogfightController.GlobalSpeed == 0)
			return;
		transform.Translate(new Vector3(XOffset, YOffset, 1) * Speed * DogfightController.LevelSize * Time.deltaTime);
		LifeTime -= Time.deltaTime;
		if(LifeTime <= 0)
			Destroy(gameObject);
	}
}
