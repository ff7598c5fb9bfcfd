/*
 * Picks random spawn points for dogfight objects, placing the ally and enemy sides in opposite z
 * ranges scaled by the level size. CalcDogfightLocation records every point it returns in the
 * shared static UsedPositions list. It rejects candidates that lie too close to earlier points, so
 * spacing holds across all callers for as long as that list keeps its entries.
 */
using UnityEngine;
using System.Collections.Generic;



[System.Serializable]
public class DogfightCalculations : MonoBehaviour{

	/// <summary>
	/// Shared by all callers; here it only grows, by one entry per CalcDogfightLocation call.
	/// </summary>
	[System.NonSerialized]
	public static List<Vector3> UsedPositions = new List<Vector3>();

	/// <summary>
	/// Only side codes 1 and 0 with formation 0 fill in the vector; any other pair returns the zero
	/// vector.
	/// </summary>
	public static Vector3 GetPlaneLocation(int AllyorFoe, int FormationSpecs) {

		Vector3 NewPos = new Vector3();

		//Allies
		if(AllyorFoe==1 && FormationSpecs==0)
		{
			NewPos.z = Random.Range(100,200);
			NewPos.y = Random.Range(90,110);
 			NewPos.x = Random.Range(-100,100);
		}
		//enemies
		if(AllyorFoe==0 && FormationSpecs==0)
		{
			NewPos.z = Random.Range(-100,-200);
			NewPos.y = Random.Range(90,110);
			NewPos.x = Random.Range(-100,100);
		}

		return NewPos; 
	}

	public static Vector3 CalcDogfightLocation(bool Ally,int ObjectType, bool playerPlane) {


		if(UsedPositions == null) UsedPositions = new List<Vector3>();

		Vector3 NewPos = new Vector3();



		bool good = false;

		// Caps the search at 500 candidates. If none is at least 10 level units from every used
		// position, the last candidate is kept after logging, so the loop always ends.
		int tries = 500;
		while(!good)
		{
			good =true;
			//Allies
			if(Ally==true)
			{
				NewPos.z = Random.Range(-1250,-1450);
				NewPos.x = Random.Range(-45*DogfightController.LevelSize,45*DogfightController.LevelSize);
			}
			//enemies
			else
			{
				NewPos.z = Random.Range(100*DogfightController.LevelSize,200*DogfightController.LevelSize);
				NewPos.x = Random.Range(-100*DogfightController.LevelSize,100*DogfightController.LevelSize);
			}

			//plane
			if(ObjectType==0){
				if(!DogfightController.TutorialMission)
					NewPos.y = Random.Range(70*DogfightController.LevelSize,120*DogfightController.LevelSize);
				else
				{
					NewPos.z = Random.Range(-1400,-1650);
					NewPos.y = Random.Range(15*DogfightController.LevelSize,50*DogfightController.LevelSize);
				}
			}
			//decoy
			else if(ObjectType==1){

				NewPos.y = 0;
			}

			// The player plane overrides all three axes chosen above, with z fixed at -1250.
			if(playerPlane==true)
			{
				NewPos.x = Random.Range(-40*DogfightController.LevelSize,40*DogfightController.LevelSize);
				NewPos.y = Random.Range(90*DogfightController.LevelSize,110*DogfightController.LevelSize);
				NewPos.z = -1250;
			}

		    if(UsedPositions!=null)
			{
				for(int i=0;i<UsedPositions.Count;i++)
				{
					if(UsedPositions!=null)
					{
						float dist = Vector3.Distance(NewPos,UsedPositions[i]);
						if(dist<10*DogfightController.LevelSize)
							good = false;
					}
				}
			}	
			

			tries--;

			if(tries<=0)
			{
				good = true;
				print ("Unable to place far enough away!");
			}
		}

		UsedPositions.Add(NewPos);

		return NewPos; 
	}


}
