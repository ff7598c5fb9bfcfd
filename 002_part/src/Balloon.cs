using UnityEngine;

/// <summary>
/// An observation balloon: it goes at once when shot down. Losing one of the allies' own in a
/// defend-the-balloon mission fails it. The tutorial's balloon is the player's to shoot: other guns
/// do it no harm.
/// </summary>
[System.Serializable]
public class Balloon : DestructableObject {

	public bool BalloonTutorial;

	public override void GotHit(int damage, string shooterId) {
		if(Dead || (BalloonTutorial && shooterId != PlayerShot))
			return;
		base.GotHit(damage, shooterId);
		if(!Dead)
			return;
		if(AlliesTrueEnemiesFalse && GetDogfightInfo.GetMissionType() == ObjectiveType.DefendBalloon)
			DogfightController.FailledObjective();
		Destroy(gameObject);
	}
}
