/*
 * Sets up and drives one AI plane. Start scales its health, turn values and speed from difficulty,
 * mission progress and skill, then shows the model and collision object that match its side and
 * type. Each Update then runs the inherited targeting, steering, forward motion and collision
 * steps in a fixed order, using the values SetSkills stored. SkillIfAny 11 marks a bomber.
 */
using UnityEngine;

[System.Serializable]
public class SpecificPlaneController : PlaneScript {

	
	public Transform AllyPlane01;

	public Transform EnemyPlane01;
	public Transform EnemyPlane02;
	public Transform EnemyPlane03;

	public Transform EnemyBomber;
	public Transform AllyBomber;


	float MovementSpeed;
	/// <summary>
	/// Two steering values passed to MoveTowardsTarget. The array is allocated in SetSkills, so
	/// Start must run before Update.
	/// </summary>
	float[] RotationRange;


	public override void Start() {

		SetSkills();
		AllignGuns();
		// Allies get a yaw of -30 to 29 degrees and enemies 150 to 209, since int Random.Range
		// leaves out its max. Each branch enables one of the six models and a matching collision
		// object index.
		if(SkillIfAny!=11)
		{
			if(AlliesTrueEnemiesFalse == true){
			
				int Y = Random.Range(-30,30);
				Vector3 angles = transform.eulerAngles;
				angles.y = Y;
				transform.eulerAngles= angles;
				SetCollisionObject(0);
				AllyPlane01.gameObject.SetActive(true);
		
				EnemyPlane01.gameObject.SetActive(false);
				EnemyPlane02.gameObject.SetActive(false);
				EnemyPlane03.gameObject.SetActive(false);
				EnemyBomber.gameObject.SetActive(false);
				AllyBomber.gameObject.SetActive(false);
			}
			else if(PlaneTypeIfRelivent == 0)
			{
				
				int Y = Random.Range(150,210);
				Vector3 angles = transform.eulerAngles;
				angles.y = Y;
				transform.eulerAngles= angles;
				SetCollisionObject(1);
				AllyPlane01.gameObject.SetActive(false);

				EnemyPlane01.gameObject.SetActive(true);
				EnemyPlane02.gameObject.SetActive(false);
				EnemyPlane03.gameObject.SetActive(false);
				EnemyBomber.gameObject.SetActive(false);
				AllyBomber.gameObject.SetActive(false);
			}
			else if(PlaneTypeIfRelivent == 1)
			{
				
				int Y = Random.Range(150,210);
				Vector3 angles = transform.eulerAngles;
				angles.y = Y;
				transform.eulerAngles= angles;
				SetCollisionObject(2);
				AllyPlane01.gameObject.SetActive(false);

				
				EnemyPlane01.gameObject.SetActive(false);
				EnemyPlane02.gameObject.SetActive(true);
				EnemyPlane03.gameObject.SetActive(false);
				EnemyBomber.gameObject.SetActive(false);
				AllyBomber.gameObject.SetActive(false);
			}
			else if(PlaneTypeIfRelivent == 2)
			{
				
				int Y = Random.Range(150,210);
				Vector3 angles = transform.eulerAngles;
				angles.y = Y;
				transform.eulerAngles= angles;
				SetCollisionObject(3);
				AllyPlane01.gameObject.SetActive(false);

				
				EnemyPlane01.gameObject.SetActive(false);
				EnemyPlane02.gameObject.SetActive(false);
				EnemyPlane03.gameObject.SetActive(true);
				EnemyBomber.gameObject.SetActive(false);
				AllyBomber.gameObject.SetActive(false);


			}
		}
		else
		{
			if(AlliesTrueEnemiesFalse == true)
			{
				int Y = Random.Range(-30,30);
				Vector3 angles = transform.eulerAngles;
				angles.y = Y;
				transform.eulerAngles= angles;
				SetCollisionObject(5);
				AllyPlane01.gameObject.SetActive(false);
				EnemyPlane01.gameObject.SetActive(false);
				EnemyPlane02.gameObject.SetActive(false);
				EnemyPlane03.gameObject.SetActive(false);
				EnemyBomber.gameObject.SetActive(false);
				AllyBomber.gameObject.SetActive(true);
			}
			else
			{
				int Y = Random.Range(150,210);
				Vector3 angles = transform.eulerAngles;
				angles.y = Y;
				transform.eulerAngles= angles;

				SetCollisionObject(4);
				AllyPlane01.gameObject.SetActive(false);
				EnemyPlane01.gameObject.SetActive(false);
				EnemyPlane02.gameObject.SetActive(false);
				EnemyPlane03.gameObject.SetActive(false);
				EnemyBomber.gameObject.SetActive(true);
				AllyBomber.gameObject.SetActive(false);
			}
		}
	
	}

	public override void Update() {
		sinceLastHit += Time.deltaTime;
		// When the level ends or the bomber is destroyed, any plane whose health is not above zero
		// is sent to HitTheGround.
		if(DogfightController.LevelOver)
		{
			if(!(Health > 0)) {
				print("FAUX HIT GROuND");
				HitTheGround();
			}
		}
		if(DogfightController.BomberDestroyed)
		{
			if(!(Health > 0)) {
				print("FAUX HIT GROuND");
				HitTheGround();
			}
		}

		// 999 acts as an unset value, so the timer counts down only once it holds something else.
		if(DestroyedTimer!=999)
		{
			DestroyedTimer-=Time.deltaTime;
		}

		// Targeting runs before steering and movement, and the collision checks run last, on the
		// moved position.
		UpdateTargets();
		UpdateTargetLoc();
		MoveTowardsTarget(RotationRange);
		ForwardMomentum(MovementSpeed);
		CheckCollisions();
	}

	public override void CheckCollisions() {
		ColliderScript col = (ColliderScript)ColliderObject.gameObject.GetComponent(typeof(ColliderScript));
		if(col.HitGround) HitTheGround();
		// Also counts as ground contact when y is not above -1, whether or not the collider
		// reported a hit.
		if(!(transform.position.y > -1)) HitTheGround();

	}

	public override void SetSkills() {

		RotationRange = new float[2];

		float BHealth = 10;
		float allheath = 50;
		float diffic=1;
		if(SaveLoadData.currentSaveData.Difficulty==0)
			diffic=0.8f;
		else if(SaveLoadData.currentSaveData.Difficulty==1)
			diffic=1;
		else
			diffic=1.2f;

		// Mission progress adds up to 0.5 at MissionUpto 248. For example, at difficulty 1 with
		// MissionUpto 124, diffic is 1 + 124/248*0.5 = 1.25.
		diffic += 1f*SaveLoadData.currentSaveData.MissionUpto/248*.5f;

		float baserotat=.1f*diffic;
		float multrotat=.2f*diffic;
		float baseMovement=.4f*diffic;
		float multMovement=.9f*diffic;
		
		float BSpeed=4;
		float allSpeed=5;
		// The last mission's planes take 200 in place of 50.
		if(GetDogfightInfo.GetMissionType()==ObjectiveType.LastMission) allheath = 200;
		// Health trace: skill 4 at diffic 1.25 gives (10 + 5*4)*1.25 = 37.5; on difficulty 2 the
		// result is then doubled.
		Health = (BHealth+(allheath/10)*SkillIfAny)*diffic;
		if(SaveLoadData.currentSaveData.Difficulty==2) Health*=2;
		// Value [0] is 0.1*diffic plus 0.02*diffic per skill level, and value [1] is 0.4*diffic
		// plus 0.09*diffic per level; the last mission overrides both below.
		RotationRange[0] = baserotat+(multrotat/10)*SkillIfAny;
		
		RotationRange[1] = baseMovement+(multMovement/10)*SkillIfAny;
		

		if(GetDogfightInfo.GetMissionType()==ObjectiveType.LastMission){
			RotationRange[0] = 0.2f;
			RotationRange[1] = 1;
		}
		
		// MovementSpeed is 5 in every case, bombers included.
		MovementSpeed =5;
		
		
		// Bomber values replace the scaled ones for difficulties 0 to 2.
		if(SkillIfAny==11) 
		{
			
			if(SaveLoadData.currentSaveData.Difficulty==0)
			{
				Health = 40;
				RotationRange[0] = 0.1f;
				RotationRange[1] = 0.2f;
				MovementSpeed = 5;
			}
			
			if(SaveLoadData.currentSaveData.Difficulty==1)
			{
				Health = 50;
				RotationRange[0] = 0.2f;
				RotationRange[1] = 0.3f;
				MovementSpeed = 5;
			}
			
			if(SaveLoadData.currentSaveData.Difficulty==2)
			{
				Health = 60;
				RotationRange[0] = 0.3f;
				RotationRange[1] = 0.4f;
				MovementSpeed = 5;
			}
		}

	}



}
