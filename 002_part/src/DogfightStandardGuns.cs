/*
 * Fires a plane's forward guns at the opposing side: enemy guns (EnemyFalseAllyTrue false) look
 * for objects tagged Player, and ally guns look for objects tagged Enemy. Update refreshes the
 * volume and the jam timer, then runs one of two paths. The PC path raycasts each shot and spawns
 * bullet and impact effects. The mobile path skips physics and rolls a distance-based hit chance
 * against a cached target list. Both paths run on a randomised timer, stop while GlobalSpeed is
 * zero, and set IsShooting, which Update uses to toggle the muzzle flashes.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DogfightStandardGuns : MonoBehaviour{

	public Transform [] GunFlashes;

	public bool IsShooting = false;
	public Transform mobileShooting;

	public bool EnemyFalseAllyTrue;
	public AudioSource GunSound;

    /// <summary>
    /// Sent as text with every GotHit call this gun makes.
    /// </summary>
    public int IDStamp = 999;
	public PlaneScript planeHelper;

	/// <summary>
	/// Seconds until the next fire check; it is refilled after each check, to about 0.1 s on PC and
	/// to 0.2 to 1.2 s on mobile.
	/// </summary>
	private float GunTimer = 0.1f;

	/// <summary>
	/// Mobile target cache, filled once by MobileGuns; entries whose transform has been destroyed
	/// are dropped on later checks.
	/// </summary>
	public List<Target> targets = new List<Target>();


	public Transform BulletFlac;
	public Transform ExplosionEffect;
	public Transform MobileExplosionEffect;

	public LayerMask myLayerMask;
	/// <summary>
	/// Counts PC fire checks that found a target; once it passes 30, a two-second jam starts
	/// through gunJamCountDown.
	/// </summary>
	public int jammedWarmup = 0;
	public float gunJamCountDown = -0.1f;

	public bool settupDone = false;
	public GameObject[] Targets ;
	




	public virtual void Start() {
		if(mobileShooting!=null) mobileShooting.gameObject.SetActive(false);

	}

	public virtual void Update() {

		if(GunSound!=null)
			GunSound.volume=saveLoadSettings.currentSettingsData.volumeSFX*1*(saveLoadSettings.currentSettingsData.volumeMaster*1)*(.6f);

		// While the jam countdown runs, the warmup count is held at zero, so firing after the jam
		// starts counting from scratch.
		if(gunJamCountDown >= 0)
		{
			gunJamCountDown-=Time.deltaTime;
			jammedWarmup = 0;
		}
		if(GlobalVars.BuildDevice()==buildDevices.PC)
			PCGuns();
		else
			MobileGuns();

			// The flashes, and on non-PC builds the mobileShooting object, follow IsShooting as
			// set by this frame's gun path.
			for (int i=0;i< GunFlashes.Length;i++)
			{
				if(GunFlashes[i]!=null)
				{	if(IsShooting==true)
					{
						GunFlashes[i].gameObject.SetActive(true);
						if(GlobalVars.BuildDevice()!=buildDevices.PC)
						{
							if(mobileShooting!=null)
								mobileShooting.gameObject.SetActive(true);
						}
					}
				else
					{
						GunFlashes[i].gameObject.SetActive(false);
						if(GlobalVars.BuildDevice()!=buildDevices.PC)
						{
							if(mobileShooting!=null)
								mobileShooting.gameObject.SetActive(false);
						}
					}
					
				}
			}
	}
	





	public virtual void PCGuns() {

		if(!settupDone)
		{
			settupDone = true;
			if(EnemyFalseAllyTrue==false)
				Targets = GameObject.FindGameObjectsWithTag("Player");
			else
				Targets = GameObject.FindGameObjectsWithTag("Enemy");
		}

	
		if(DogfightController.GlobalSpeed!=0){
			GunTimer-=Time.deltaTime;

			if(GunTimer <=0)
			{

				GunTimer = .1f + Random.Range(0,.001f);



				// Targets are searched again on every check, so new or destroyed objects are
				// picked up without relying on the first lookup.
				if(EnemyFalseAllyTrue==false)
					Targets = GameObject.FindGameObjectsWithTag("Player");
				else
					Targets = GameObject.FindGameObjectsWithTag("Enemy");



				bool gunloaded =false;
				IsShooting = false;
				// A target qualifies if it is within 60 level units and less than 10 degrees off
				// the nose; any one qualifying target is enough to fire.
				for (int i=0;i< Targets.Length;i++)
				{
					float dist = Vector3.Distance(Targets[i].transform.position,this.transform.position);
					if(dist > 60*DogfightController.LevelSize){
						continue;
					}
					
					if(CalculateAngle.CalclulateAngleDeg(this.transform.position,this.transform.position + this.transform.forward*10,Targets[i].transform.position)<10)
					{
						IsShooting = true;
						gunloaded = true;

					}
				}



				// Jam trace: jammedWarmup is tested before it is incremented, so the 32nd counted
				// loaded check (about 3.2 s of firing) sets a 2 s jam, and that check still fires.
				// During the jam, checks neither shoot nor count.
				if(gunJamCountDown < 0)
				{
					if(gunloaded == true)
					{
						if(jammedWarmup > 30)
							gunJamCountDown = 2;
						jammedWarmup++;
					}
				}
				else
				{
					gunloaded = false;
					IsShooting = false;
				}
					
				if(gunloaded == true){
					

					// Random spread of up to 0.05 sideways and vertically per unit forward, shared
					// by the raycast direction and the bullet's stored offsets.
					float offsetdX =  Random.Range(-.05f, .05f);
					float offsetdY =  Random.Range(-.05f, .05f);
					Vector3 NewOffsetDir = this.transform.TransformDirection(new Vector3(offsetdX*DogfightController.LevelSize,offsetdY*DogfightController.LevelSize,1*DogfightController.LevelSize));
					
				
					if(GlobalVars.BuildDevice()==buildDevices.PC)
					{
						Transform bullet = (Transform)Instantiate(BulletFlac, transform.position, Quaternion.identity);
						bullet.eulerAngles =transform.eulerAngles;
						bullet.Translate(Vector3.forward * CorePlayerPlane.PlaneSpeed * Time.deltaTime);

						Bullet bulletScript = bullet.GetComponent("Bullet") as Bullet;
						bulletScript.XOffset = offsetdX;
						bulletScript.YOffset = offsetdY;



					}		
					
					
					RaycastHit hit;
					// Damage applies only when the ray, within 1000 units, hits a collider tagged
					// for the opposing side; hits on the gun's own side do nothing.
					if(Physics.Raycast(transform.position, NewOffsetDir,out hit, 1000)){
						
						UnityEngine.Debug.DrawLine(transform.position,hit.point);
							
							if(hit.collider.gameObject.tag=="Player"&&EnemyFalseAllyTrue==false)
							{
								if(GlobalVars.BuildDevice()==buildDevices.PC)
								{
									SFXSpawn.PlaySound(hit.point,new string[]{"#PH"},1,1000);
									Instantiate(ExplosionEffect, hit.point, Quaternion.identity);
								}
								// The player's own plane loses static CorePlayerPlane.Health
								// according to difficulty: 0.5, 1 or 2 per hit. Any other
								// Player-tagged object takes 1 damage through the
								// DestructableObject on its root.
								if(hit.transform.gameObject.name!="PlayerPlane")
								{
									DestructableObject Destscript = (DestructableObject)hit.transform.gameObject.transform.root.gameObject.GetComponent(typeof(DestructableObject));
									if(Destscript!=null)
										Destscript.GotHit(1,this.IDStamp.ToString());
								}
								else
								{
									CorePlayerPlane PlayerPlaneScript = hit.transform.gameObject.GetComponent("CorePlayerPlane") as CorePlayerPlane;
										if(SaveLoadData.currentSaveData.Difficulty==0)
											CorePlayerPlane.Health-=.5f;
										if(SaveLoadData.currentSaveData.Difficulty==1)
											CorePlayerPlane.Health-=1;
										if(SaveLoadData.currentSaveData.Difficulty==2)
											CorePlayerPlane.Health-=2;
								}

							}
							
							if(hit.collider.gameObject.tag=="Enemy" && EnemyFalseAllyTrue==true)
							{
								if(GlobalVars.BuildDevice()==buildDevices.PC)
								{
									SFXSpawn.PlaySound(hit.point,new string[]{"#PH"},1,1000);
									Instantiate(ExplosionEffect, hit.point, Quaternion.identity);
								}
								DestructableObject Destscript = (DestructableObject)hit.transform.gameObject.transform.root.gameObject.GetComponent(typeof(DestructableObject));
								if(Destscript!=null)
									Destscript.GotHit(1,this.IDStamp.ToString());
							}
					}

					if(GunSound!=null)
					{
						GunSound.volume=saveLoadSettings.currentSettingsData.volumeSFX*1*(saveLoadSettings.currentSettingsData.volumeMaster*1)*(.6f);
						// Play restarts the clip on each firing check, so the sound repeats every
						// 0.1 s while shooting.
						if(DogfightController.GlobalSpeed==0)GunSound.Pause();
						else GunSound.Play();
					}
				}
				else
				{
					if(GunSound!=null)
						GunSound.Stop();
				}
			}
		}

		if(DogfightController.GlobalSpeed==0)
		{
			if(GunSound!=null)
				GunSound.mute=true;
		}
		else
		{
			if(GunSound!=null)
				GunSound.mute=false;

		}
	}





	
	/// <summary>
	/// Builds the target cache on the first call. Then, on each timer check, fires at the first
	/// cached target within 60 level units and 20 degrees of the nose.
	/// </summary>
	public virtual void MobileGuns() {

		if(!settupDone)
		{
			settupDone = true;
			GameObject[] targetObjects = null;
			if(EnemyFalseAllyTrue==false)
				targetObjects = GameObject.FindGameObjectsWithTag("Player");
			else
				targetObjects = GameObject.FindGameObjectsWithTag("Enemy");

			for (int i=0;i< targetObjects.Length;i+=1)
			{
				Target target = new Target();

				target.Location = targetObjects[i].transform;
				// The DestructableObject is looked up on the target's root only once and kept, so
				// later hits skip the component search.
				target.DestScript = (DestructableObject)targetObjects[i].transform.root.gameObject.GetComponent(typeof(DestructableObject));
				target.tagItem =  targetObjects[i].tag;
				target.name = targetObjects[i].transform.gameObject.name;

				targets.Add(target);
			}
		}

		if(DogfightController.GlobalSpeed!=0){			
			GunTimer-=Time.deltaTime;
			if(GunTimer <=0)
			{

				GunTimer = .2f + Random.Range(0,1f);



				List<int> destroyedints = new List<int>();
				int i;
				for ( i=0;i< targets.Count;i++)
				{
					if(targets[i].Location==null)
						destroyedints.Add(i);	
				}
				
				// Indices are removed from highest to lowest, so each removal leaves the lower
				// indices still to be removed valid.
				destroyedints.Reverse();
				for(i=0;i<destroyedints.Count;i++)
				{
					targets.RemoveAt(destroyedints[i]);
				}			
					
					
				bool gunloaded =false;
				Target closest=null;
				float closestDist=0;
				// The loop stops at the first qualifying target in list order, so closest holds
				// that target, not necessarily the nearest one.
				for ( int j=0;j< targets.Count;j++)
				{



					float dist = Vector3.Distance(targets[j].Location.position,this.transform.position);
					if(dist > 60*DogfightController.LevelSize){
						continue;
					}
					
					if(CalculateAngle.CalclulateAngleDeg(this.transform.position,this.transform.position + this.transform.forward*10,targets[j].Location.position)<20)
					{

						gunloaded = true;
						closest = targets[j];
						closestDist = dist;

						break;

					}



				}




				if(gunloaded == true){
					IsShooting = true;
				



					float predictaccuracy = Random.Range(0,100f);

					// The hit chance in percent is (1 - distance/1000) * 10. At distance 200 that
					// is 8, so a roll below 8 out of 100 hits; the ceiling is 10 percent at point
					// blank.
					if(predictaccuracy<((1-(closestDist/1000))*10))
					{

						



						if(closest.tagItem=="Player"&&EnemyFalseAllyTrue==false)
						{

							// A hit on the player's own plane reduces static health by difficulty,
							// as on PC; other Player-tagged targets take 3 damage.
							if(closest.name!="PlayerPlane")
							{

								if(closest.DestScript!=null)
									closest.DestScript.GotHit(3,this.IDStamp.ToString());
								
							}
							else
							{
								if(SaveLoadData.currentSaveData.Difficulty==0)
									CorePlayerPlane.Health-=.5f;
								if(SaveLoadData.currentSaveData.Difficulty==1)
									CorePlayerPlane.Health-=1;
								if(SaveLoadData.currentSaveData.Difficulty==2)
									CorePlayerPlane.Health-=2;
							}
						}
						
						if(closest.tagItem=="Enemy" && EnemyFalseAllyTrue==true)
						{
							
								if(closest.DestScript!=null)
									closest.DestScript.GotHit(3,this.IDStamp.ToString());
							


						}
					}

					if(GunSound!=null)
						if(DogfightController.GlobalSpeed==0)GunSound.Pause();
						else GunSound.Play();
				}
				else
				{
					IsShooting = false;

					if(GunSound!=null)
						GunSound.Stop();
				}
			}
		}



		if(DogfightController.GlobalSpeed==0)
		{
			// Clears IsShooting while paused, so Update turns the flashes off.
			IsShooting = false;
			if(GunSound!=null)
				GunSound.mute=true;
		}
		else
		{
			if(GunSound!=null)
				GunSound.mute=false;

		}
	}

}
