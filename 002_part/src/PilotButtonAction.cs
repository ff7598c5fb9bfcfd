/*
 * One pilot's button in the flight-school list. PilotListManager sets pilotIndex and
 * flightSchoolHandle, then calls SetUpButton to fit the parts to the board width. A press forwards
 * pilotIndex to FlightSchoolHandle.PilotSelected, and a button left at -1 ignores presses.
 */
using UnityEngine;

[System.Serializable]
public class PilotButtonAction : BaseAction 
{
	public int pilotIndex = -1;
	public FlightSchoolHandle flightSchoolHandle;
	public TextMesh pilotNameMesh;
	public float halfWingsIconWidth = 110.0f;
	public Renderer pilotWings;
	public Transform background;
	public Transform chalkLine;
	public float halfSelectIconWidth = 55.0f;
	public Transform selectIcon;
	public BoxCollider colliderArea;
	public RefreshPilotListAction scrollerAction;
	
	public override void  OnAction ()
	{
		if(pilotIndex != -1)
			if(flightSchoolHandle != null)
				flightSchoolHandle.PilotSelected(pilotIndex);
	}
	
	/// <summary>
	/// Parts are placed about the button's origin, so width w spans -w/2 to w/2. With w = 400 and
	/// the default half widths, the select icon sits at x = -145, the name at -90 and the wings at
	/// 90. The background and chalk line are scaled to w.
	/// </summary>
	public void SetUpButton(string pilotName, float buttonWidth, float buttonHeight, bool wingsObtained, ScrollerActionCaller scroller)
	{
		if(pilotNameMesh != null)
		{
			pilotNameMesh.text = pilotName;
			
			float newPosX = -(buttonWidth * 0.5f) + (halfSelectIconWidth * 2.0f);
			Vector3 currentPos = pilotNameMesh.transform.localPosition;
			currentPos.x = newPosX;
			pilotNameMesh.transform.localPosition = currentPos;
		}
		
		if(pilotWings != null)
		{
			// Only the renderer is toggled, so the wings are still positioned when hidden.
			pilotWings.enabled = wingsObtained;
			
			float newPosX = (buttonWidth * 0.5f) - halfWingsIconWidth;
			Vector3 currentPos = pilotWings.transform.localPosition;
			currentPos.x = newPosX;
			pilotWings.transform.localPosition = currentPos;
		}
		
		if(background != null)
		{
			float newSizeX = buttonWidth;
			Vector3 currentSize = background.localScale;
			currentSize.x = newSizeX;
			background.localScale = currentSize;
		}
		
		if(chalkLine != null)
		{
			float newSizeX = buttonWidth;
			Vector3 currentSize = chalkLine.localScale;
			currentSize.x = newSizeX;
			chalkLine.localScale = currentSize;
		}
		
		if(selectIcon != null)
		{
			float newPosX = -(buttonWidth * 0.5f) + halfSelectIconWidth;
			Vector3 currentPos = selectIcon.localPosition;
			currentPos.x = newPosX;
			selectIcon.localPosition = currentPos;
		}
		
		if(colliderArea != null)
		{
			float newSizeX = buttonWidth;
			Vector3 currentSize = colliderArea.size;
			currentSize.x = newSizeX;
			colliderArea.size = currentSize;
			
			// For height h = 50 the collider is 48 tall and centred at y = -25, so it hangs below
			// the button's origin.
			float newSizeY = buttonHeight - 2.0f;
			currentSize = colliderArea.size;
			currentSize.y = newSizeY;
			colliderArea.size = currentSize;
			
			float newSizeZ = 1.0f;
			currentSize = colliderArea.size;
			currentSize.z = newSizeZ;
			colliderArea.size = currentSize;
			
			float newCentreY = -(buttonHeight / 2.0f);
			Vector3 currentCentre = colliderArea.center;
			currentCentre.y = newCentreY;
			colliderArea.center = currentCentre;
		}
		
		// Set reference to scroller
		if(scrollerAction != null)
			scrollerAction.scroller = scroller;
	}
}
