using UnityEngine;

public partial class DogfightController
{
	/// <summary>
	/// The enemy flight of the level (GetDogfightInfo), each plane one of the three enemy models.
	/// </summary>
	public virtual void  SpawnEnemyPilots (){
		for(int loop = 0; loop < GetDogfightInfo.EnemyPlanes; loop ++){
		
			Transform planeInstance = (Transform) Instantiate(PlanePrefab,DogfightCalculations.CalcDogfightLocation(
												false, 0, false),Quaternion.identity);
			
			DestructableObject planeScript = planeInstance.GetComponent("DestructableObject") as DestructableObject;
			
			planeScript.AlliesTrueEnemiesFalse = false;
			
			planeScript.SkillIfAny = GetDogfightInfo.EnemySkill;
			
			planeScript.PlaneTypeIfRelivent = Random.Range(0, 3);
		}
	}
}
