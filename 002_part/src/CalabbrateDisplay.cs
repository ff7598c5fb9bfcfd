/*
 * Shows the value from GyroForceGet.GetXYFromRotationRaw through the alpha of four renderers'
 * material colours. Each frame the X and Y values are clamped to -1..1 and lerpedForce is eased
 * toward them. Then x drives top and bottom and y drives right and left, and each colour's RGB is
 * kept.
 */
using UnityEngine;

[System.Serializable]
public class CalabbrateDisplay : MonoBehaviour {

	public Vector3 GyroDemo;
	public Renderer topMat;
	public Renderer BotMat;
	public Renderer RigMat;
	public Renderer LefMat;

	public Vector3 cetnerPoint;

	public Vector2 maxDistance;

	public float lerpSpeed = 1;
	public Vector2 lerpedForce;


	public float tempoffset;


	public bool setOffset;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		Vector2 DataFound = GyroForceGet.GetXYFromRotationRaw();

		DataFound.x = Mathf.Clamp(DataFound.x, -1, 1);
		DataFound.y = Mathf.Clamp(DataFound.y, -1, 1);


		// Each frame closes deltaTime*lerpSpeed of the gap; e.g. 1/60 s at speed 1 closes about
		// 1.7%.
		lerpedForce = Vector2.Lerp(lerpedForce, DataFound, Time.deltaTime * lerpSpeed);

		topMat.material.color = new Color( topMat.material.color.r,  topMat.material.color.g,  topMat.material.color.b, lerpedForce.x );
		float botX = lerpedForce.x * -1;
		BotMat.material.color = new Color( BotMat.material.color.r,  BotMat.material.color.g,  BotMat.material.color.b, botX );

		float RigY = lerpedForce.y * -1;
		RigMat.material.color = new Color( RigMat.material.color.r,  RigMat.material.color.g,  RigMat.material.color.b, RigY);
		float LefY = lerpedForce.y;
		LefMat.material.color = new Color( LefMat.material.color.r,  LefMat.material.color.g,  LefMat.material.color.b, LefY);



	}
}
