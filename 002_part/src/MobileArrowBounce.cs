using UnityEngine;

[System.Serializable]
public class MobileArrowBounce: MonoBehaviour {
	
	public Transform target;   
	public Transform startPoint;
	public Transform endPointLeft;
	public Transform endPointRight;
	
   public float timeCount = 1;  
	
   public bool pointsLeft = false;
	public float pointLeftAngle = 90.0f;
	public float pointRightAngle = -90.0f;
   
   private float currentArrowTime = 0.0f;
	
	public Renderer arrowRenderer;
	
	private bool arrowVisible = true;
	private bool changingArrowLocation = false;
	private float currentArrowAlpha = 0.0f;
	private bool fadingOut = false;
	private bool hidingArrow = false;
	
	// Stores the next arrow datta:
	private Vector3 nextArrowLocation = new Vector3();
	private bool nextLeftPointing = false;
	
	// This method will move the arrow to the inputted location:
	public void SetArrowLocation(Vector3 position, bool leftPointing){
		
		// Start fading the current arrow out if there is an arrow renderer:
		nextArrowLocation = position;
		nextLeftPointing = leftPointing;
		changingArrowLocation = true;
		fadingOut = true;
		// A move overrides any pending hide, so the latest call wins.
		hidingArrow = false;
		
		if(arrowRenderer != null){
			// Set the current arrow's alpha:
			currentArrowAlpha = arrowRenderer.material.color.a;
		}
	}
	
	/// <summary>
	/// This fades the arrow out and leaves it invisible, which stops the bounce movement.
	/// </summary>
	public void HideArrow(){
		// Start hiding the arrow:
		changingArrowLocation = true;
		hidingArrow = true;
		fadingOut = true;
	
		if(arrowRenderer != null){
			currentArrowAlpha = arrowRenderer.material.color.a;
		}
	}
	
	public void Start(){
	}
	
	public void Update(){
		// Update the movement:
		UpdateArrowMovement();
		// Movement runs before the position update, so on the frame of a jump the bounce still
		// uses the old side.
		UpdateArrowPosition();
	}
	
	private void UpdateArrowPosition(){
		// Are we changing the position?
		if(!changingArrowLocation){
			return;
		}
		
		// If there is an arrow renderer:
		if(arrowRenderer != null){
			// Alpha changes by 1 per second. A full fade out from 1 takes about one second, and
			// the fade back in takes another second.
			if(fadingOut){
				// Update the current arrow's alpha
				currentArrowAlpha = currentArrowAlpha - Time.deltaTime;
				if(currentArrowAlpha <= 0.0f){
					currentArrowAlpha = 0.0f;
					// The bounce phase is reset so the arrow restarts from startPoint after it
					// moves.
					currentArrowTime = 0.0f;
					if(hidingArrow){
						changingArrowLocation = false;
						arrowVisible = false;
					}else{
						// Move the arrow:
						arrowVisible = true;
						transform.position = nextArrowLocation;
						pointsLeft = nextLeftPointing;
						// Once the arrow has moved, the same transition switches to fading in.
						fadingOut = false;
					}
				}
			}else{
				currentArrowAlpha = currentArrowAlpha + Time.deltaTime;
				if(currentArrowAlpha >= 1.0f){
					currentArrowAlpha = 1.0f;
					arrowVisible = true;
					changingArrowLocation = false;
				}
			}
			
			// Change the arrow alpha:
			Color arrowColour = arrowRenderer.material.color;
			arrowColour.a = currentArrowAlpha;
			arrowRenderer.material.color = arrowColour;
		}else{
			// Without a renderer to fade, the arrow hides or moves at once:
			changingArrowLocation = false;
			arrowVisible = !hidingArrow;
			if(hidingArrow){
				return;
			}
			// Move the arrow:
			transform.position = nextArrowLocation;
			pointsLeft = nextLeftPointing;
		}
	}
	
	private void UpdateArrowMovement(){
		// The arrow does not bounce while hidden or while any anchor is unassigned.
		if(arrowVisible != true || target == null || startPoint == null || endPointLeft == null || endPointRight == null){
			return;
		}
		
		if(pointsLeft){
			Vector3 angles = target.eulerAngles;
			angles.z = pointLeftAngle;
			target.eulerAngles = angles;
		}else{
			Vector3 angles = target.eulerAngles;
			angles.z = pointRightAngle;
			target.eulerAngles = angles;
		}
		
     	// The value |sin(timeCount·t)| repeats every π/timeCount seconds. With timeCount 1, the
     	// arrow reaches the end point at about 1.57 s and returns at about 3.14 s.
     	currentArrowTime += Time.deltaTime;
   		// PingPong interpolation 
   		float lerp = Mathf.Abs(Mathf.Sin(timeCount * currentArrowTime));
     
     // Now move the arrow
     if(pointsLeft){
   		target.position = Vector3.Lerp (startPoint.position, endPointLeft.position, lerp);
     }else{
   		target.position = Vector3.Lerp (startPoint.position, endPointRight.position, lerp);
     }
	}

}
