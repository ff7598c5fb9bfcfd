using UnityEngine;

/// <summary>
/// The player's plane (the object "PlayerPlane", tagged "Player"): flies on at PlaneSpeed, steered
/// by the player, and tells the DogfightController how it fares. Out of health it goes down
/// (Crashing) and the pilot is killed when it reaches the ground; touching down while still flying
/// is a forced landing if it took damage (ShotDown), else ditching. Leaving the map turns it about.
/// Each jam of its guns stops the fight; the JamsTillPermanent-th jam lasts.
/// </summary>
[System.Serializable]
public class CorePlayerPlane : MonoBehaviour {

	public static float Health = 10;
	public static float PlaneSpeed;

	public float StartHealth = 10;
	public float Speed = 5;
	public float TurnSpeed = 60;
	public int JamsTillPermanent = 3;
	// The map reaches this many LevelSizes from its middle.
	public float MapSize = 250;

	DogfightStandardGuns guns;
	int jams;
	bool wasJammed;
	bool crashing;
	bool down;

	public virtual void Start() {
		Health = StartHealth;
		PlaneSpeed = Speed * DogfightController.LevelSize;
		DogfightController.OutOfBounds = false;
		guns = GetComponentInChildren<DogfightStandardGuns>();
		if(guns != null) {
			guns.EnemyFalseAllyTrue = true;
			guns.IDStamp = int.Parse(DestructableObject.PlayerShot);
		}
	}

	public virtual void Update() {
		if(down || DogfightController.GlobalSpeed == 0)
			return;
		float dt = Time.deltaTime * DogfightController.GlobalSpeed;
		if(Health <= 0) {
			if(!crashing) {
				crashing = true;
				DogfightController.OutputState = OutputStates.Crashing;
				ScoreCalc.PlayerKilled(DogfightController.getTargets(false).Count);
			}
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(transform.forward - Vector3.up), dt);
		} else {
			transform.Rotate((BindingTest.GetInput(InputRequest.DOWN) - BindingTest.GetInput(InputRequest.UP)) * TurnSpeed * dt,
				(BindingTest.GetInput(InputRequest.RIGHT) - BindingTest.GetInput(InputRequest.LEFT)) * TurnSpeed * dt, 0);
		}
		transform.Translate(Vector3.forward * PlaneSpeed * dt);

		if(transform.position.y <= 0) {
			down = true;
			if(Health <= 0)
				DogfightController.PlayerKilled();
			else if(Health < StartHealth)
				DogfightController.ShotDown();
			else
				DogfightController.DitchedPlane();
			return;
		}

		float edge = MapSize * DogfightController.LevelSize;
		bool outside = Mathf.Abs(transform.position.x) > edge || Mathf.Abs(transform.position.z) > edge;
		if(outside && !DogfightController.OutOfBounds) {
			DogfightController.OutOfMap();
			transform.Rotate(0, 180, 0);
		}
		DogfightController.OutOfBounds = outside;

		if(guns != null) {
			bool jammed = guns.gunJamCountDown >= 0;
			if(jammed && !wasJammed) {
				jams++;
				DogfightController.GunsJammed(jams >= JamsTillPermanent);
			}
			if(jammed && jams >= JamsTillPermanent)
				guns.gunJamCountDown = 999;
			wasJammed = jammed;
		}
	}
}
