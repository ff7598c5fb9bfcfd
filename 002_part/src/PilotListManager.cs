using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PilotListManager : MonoBehaviour 
{
	public FlightSchoolHandle flightSchoolHandle;	// Flight schele handle for the pilot selection
	
	public Transform pilotListRoot;					// Root item that will be parent to pilots in list
	public Transform pilotBoardTopRight;			// Location of the top right pilot list border
	public Transform pilotBoardBottomLeft;			// Location of the bottom left pilot list border
	
	public GameObject pilotButtonPrefab;			// prepab for a pilot that is in the list
	public float pilotButtonHeight = 50.0f;			// Height of the pilot button
	
	public ScrollerActionCaller scroller;			// Reference to the scroller compontenet
	
	private List<GameObject> currentPilots = new List<GameObject>();
	
	/// <summary>
	/// Destroys the old buttons and builds one per saved pilot, stacked downward from the top edge
	/// of the board.
	/// </summary>
	public virtual void   SetUpPilots ()
	{
		// Check for any existing pilots
		if(currentPilots != null)
		{
			for(int i = 0; i < currentPilots.Count; i++)
				if(currentPilots[i] != null)
					Destroy(currentPilots[i]);
			currentPilots.Clear();
		}
		
		// Get total number of pilots
		int pilotCount = CharRec.HowManyCharacters();
		
		// Check there are pilots first
		if(pilotCount == 0 || pilotCount == 999)
			return;
		
		if(pilotBoardTopRight != null && pilotBoardBottomLeft != null && pilotListRoot != null)
		{
			// Get sizes
			float pilotListWidth = pilotBoardTopRight.position.x - pilotBoardBottomLeft.position.x;
			float currentYPos = pilotBoardTopRight.position.y;

			// Move the list root to the top of the board
			Vector3 rootPos = pilotListRoot.position;
			rootPos.y = pilotBoardTopRight.position.y;
			pilotListRoot.position = rootPos;

			for (int index = 0; index < pilotCount; index++)
			{
				// Create
				GameObject newPilot = (GameObject)Instantiate(pilotButtonPrefab);
				currentPilots.Add(newPilot);
				
				// Parent and place in correct position
				newPilot.transform.parent = pilotListRoot;
				// Z is set in local space so the button keeps the root's depth, while X and Y are
				// set in world space.
				float newZOffset = 0.0f;
				Vector3 pos = newPilot.transform.localPosition;
				pos.z = newZOffset;
				newPilot.transform.localPosition = pos;
				
				float newYOffset = currentYPos;
				pos = newPilot.transform.position;
				pos.y = newYOffset;
				newPilot.transform.position = pos;
				
				// Postion in the centre of the x axis
				float newXOffset = pilotBoardBottomLeft.position.x + (pilotListWidth * 0.5f);
				pos = newPilot.transform.position;
				pos.x = newXOffset;
				newPilot.transform.position = pos;
				
				// Preset up the text name and flight school type
				PilotButtonAction pilotButton = newPilot.GetComponent<PilotButtonAction>();
				if(pilotButton != null)
				{
					pilotButton.pilotIndex = index;
					pilotButton.flightSchoolHandle = flightSchoolHandle;
					// The wings icon is shown for every pilot whose RequestMissDog value is not
					// 999.
					pilotButton.SetUpButton(CharRec.RequestSpecificName(index), pilotListWidth, pilotButtonHeight, (CharRec.RequestMissDog(index) == 999) ? false : true, scroller);
				}
				
				// Move the position down for the next in the list
				currentYPos -= pilotButtonHeight;
			}
		}

		// The scroller is reset even when no buttons were built.
		if(scroller != null)
			scroller.ReSetScroll ();
	} 
}
