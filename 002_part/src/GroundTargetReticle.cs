/*
 * Spinning, pulsing marker that follows a ground enemy and fades out when the enemy dies. OnEnable
 * sets visibility and registers with the scene's ReticuleManager, which pushes pause changes
 * through SetPaused. SetUp binds the enemy and base transform. StartDead arms the fade. Each frame
 * the marker tracks the base position; on PC it also animates, but only near the player.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GroundTargetReticle : MonoBehaviour
{
	// does a simple scale animation on the ground so the player now where enemys
	// are that they can shoot.
	public BaseEnemy baseEnemy;
	public Transform target;
	public Renderer targetRenderer;
	public float spinSpeed = 1;
	public float scaleSpeed = 1;
	public AnimationCurve scaleCurve = new AnimationCurve();
	public Vector3 maxScale = new Vector3(1, 1, 1);
	private float deadTime = 0.5f;
	public Transform baseTrans;
	public bool staticParent;
	private float currentScaleTime;
	private Vector3 startScale = new Vector3(1, 1, 1);
	private float currentDeadTime;
	private GameManager gameManager;
	private Transform playerPos;
	private float activeDistance = 40;
	private Vector3 lastBaseLocation = new Vector3();
	private Vector3 baseLocation = new Vector3();
	private bool isDead = false;
	private bool isPC;
	private bool isPaused;



	virtual public void OnEnable()
	{
		// In the tutorial the marker is always shown; otherwise both it and its target follow the
		// saved Targets setting.
		if (ZenraviaScenes.TutorialEngaged)
		{
			if (target != null)
				target.gameObject.SetActive(true);
			gameObject.SetActive(true);
		}
		else
		{
			if (target != null)
				target.gameObject.SetActive(SaveLoadData.currentSaveData.Targets);
			gameObject.SetActive(SaveLoadData.currentSaveData.Targets);
		}

		currentDeadTime = deadTime;
		isPC = GlobalVars.BuildDevice() == buildDevices.PC;

		ReticuleManager reticuleManager = (ReticuleManager)FindObjectOfType(typeof(ReticuleManager));
		if (reticuleManager != null)
			reticuleManager.GetNewReticule(this);
	}

	virtual public void SetUp()
	{
		BaseEnemy rootEnemy = (BaseEnemy)transform.root.gameObject.GetComponent(typeof(BaseEnemy));
		if (rootEnemy != null)
			baseEnemy = rootEnemy;
		if (!ZenraviaScenes.TutorialEngaged)
			if (baseEnemy != null)
				gameObject.SetActive(SaveLoadData.currentSaveData.Targets && !baseEnemy.IsDead());
			else
				gameObject.SetActive(SaveLoadData.currentSaveData.Targets);

		if (target != null)
			startScale = target.localScale;
		currentDeadTime = deadTime;

		if (baseEnemy != null && baseTrans == null)
			baseTrans = baseEnemy.transform;
		// Detaching lets the marker follow the base by position each frame instead of through the
		// hierarchy; staticParent keeps it where it was placed.
		if (baseTrans != null)
			transform.parent = null;
		if (baseTrans != null && !staticParent)
			transform.position = baseTrans.position;
		GetGameManager();
	}

	virtual public void StartDead()
	{
		isDead = true;
	}

	virtual public void SetPaused(bool pasused)
	{
		isPaused = pasused;
	}

	// Update is called once per frame
	virtual public void Update()
	{
		if (isPaused) return;
		if (baseTrans != null)
			baseLocation = baseTrans.position;
		if (lastBaseLocation != baseLocation)
		{
			if (!staticParent)
				transform.position = baseLocation;
			lastBaseLocation = baseLocation;
		}

		// Other builds skip the distance check and the spin and scale animation, running only the
		// death fade.
		if (isPC)
		{
			if (!ShouldRun())
				return;
			UpdateDeadFade();
			UpdateRet();
		}
		else UpdateDeadFade();
	}

	private void UpdateDeadFade()
	{
		if (isDead)
		{
			if (baseEnemy != null && baseEnemy.IsDead())
			{
				if (targetRenderer != null)
				{
					if (currentDeadTime <= 0)
						gameObject.SetActive(false);
					else
					{
						if (targetRenderer.material != null)
						{
							// Alpha falls from 1 to 0 as currentDeadTime runs down: with deadTime
							// 0.5, 0.25 seconds left gives alpha 0.5. Without a renderer nothing
							// changes.
							float alpha = Mathf.Lerp(0, 1, (1 / deadTime) * currentDeadTime);
							Color materialColor = targetRenderer.material.color;
							materialColor.a = alpha;
							targetRenderer.material.color = materialColor;
						}
					}
					currentDeadTime -= Time.deltaTime;
				}
			}
			else
			{
				gameObject.SetActive(false); //just incase something goes wrong. 
			}
		}
	}

	private void UpdateRet()
	{
		if (target != null)
		{
			target.Rotate(0, spinSpeed * Time.deltaTime, 0);

			currentScaleTime += scaleSpeed * Time.deltaTime;

			// The phase wraps to 0 after passing 1, so scaleSpeed counts pulses per second;
			// scaleCurve maps the phase to the blend from start to max scale.
			if (currentScaleTime > 1)
				currentScaleTime = 0;

			target.localScale = Vector3.Lerp(startScale, maxScale, scaleCurve.Evaluate(currentScaleTime));
		}
	}

	private void GetGameManager()
	{
		if (gameManager == null)
			gameManager = GameManager.GetInstance();
	}

    private bool ShouldRun()
    {
        // While no player transform is cached, it fetches one and returns false, so animation
        // begins on a later frame.
        if (playerPos == null)
        {
            GetGameManager();

            if (gameManager == null)
                return false;

            playerPos = gameManager.playerTrans;
            return false;
        }
        else
        {
            // Only distance along z counts: a base at z 100 and a player at z 70 are 30 apart,
            // under the limit of 40, so the marker runs.
            return Mathf.Abs(baseLocation.z - playerPos.position.z) < activeDistance;
        }
    }
}
