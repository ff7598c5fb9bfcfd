using UnityEngine;

/// <summary>
/// Anything in a dogfight that guns can shoot down: a plane (with its PlaneScript beside it) or a
/// balloon. Setting its side tags it "Player" (allies) or "Enemy", so the gun and target searches
/// find it from the moment it is spawned. Its going down is scored by who shot it: "-1" is the
/// player's guns, 999 no one in particular, any other number a wingman's roster ID.
/// </summary>
[System.Serializable]
public class DestructableObject : MonoBehaviour {

	public const string PlayerShot = "-1";

	bool allies;
	public bool AlliesTrueEnemiesFalse {
		get { return allies; }
		set { allies = value; tag = value ? "Player" : "Enemy"; }
	}

	// 11 marks a bomber.
	public int SkillIfAny;
	public int PlaneID = 999;
	public int PlaneTypeIfRelivent;
	public float Health = 10;
	public bool Dead;

	public virtual void GotHit(int damage, string shooterId) {
		if(Dead)
			return;
		Health -= damage;
		PlaneScript plane = GetComponent(typeof(PlaneScript)) as PlaneScript;
		if(plane != null)
			plane.sinceLastHit = 0;
		if(Health > 0)
			return;
		Dead = true;
		gameObject.name = "DeadDestructable";
		bool byPlayer = shooterId == PlayerShot;
		int shooter = int.Parse(shooterId);
		if(AlliesTrueEnemiesFalse == false) {
			DogfightController.WasPlayerThatShotPlane = byPlayer;
			if(byPlayer)
				ScoreCalc.PlayerKill(this is Balloon ? 4 : PlaneTypeIfRelivent + 1);
			else if(shooter != 999) {
				ScoreCalc.KilledEnemy(shooter);
				if(this is Balloon)
					ScoreCalc.BalloonKilled(shooter);
			}
			if(SkillIfAny == 11)
				DogfightController.BomberDestroyed = true;
		} else {
			if(byPlayer)
				ScoreCalc.PlayerRepp();
			if(PlaneID != 999)
				ScoreCalc.AllyShotDown(PlaneID);
			if(SkillIfAny == 11)
				DogfightController.DefendeeKilled = true;
		}
	}
}
