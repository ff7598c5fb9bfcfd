using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
// Updates the position and size of yhe centered line behind a name lable and the ancor that the main text object should be placed at:
public class NameLineFormatter : MonoBehaviour {
	public TextMesh lableText = null;
	public Transform dataText = null;
	public Transform lineQuad = null;
	public Transform quadAncher = null;
	
	private string lastLableText = string.Empty;
	
	// Use this for initialization
	void Start (){
		// run the updat method:
		UpdateLayout();
	}
	
	// Update is called once per frame
	void Update (){
		// Check if the label text has changed:
		if(lableText != null && lableText.text != lastLableText){
			// The layout is recomputed only when the label text changes, not when transforms move.
			UpdateLayout();
			
			lastLableText = lableText.text;
		}
	}
	
	// This method will update the layout to fit the text:
	private void UpdateLayout(){
		
		if(lableText == null || lineQuad == null || quadAncher == null || dataText == null){
			return;
		}
		
		// Calulate the disance between the center of the screen and the ancher's x position:
		
		// Only the x-offsets matter, so this is the horizontal gap between the label and the
		// anchor.
		float distX = Vector2.Distance(new Vector2(lableText.transform.position.x, 0.0f), new Vector2(quadAncher.position.x, 0.0f));
		
		// Get the lable width:
		float lableWidth = lableText.renderer.bounds.size.x;
		
		
		// Take aways the lable with from the x distance to get the line width:
		
		// Get the difference:
		float scaleX = distX - lableWidth;
		
		
		
		// Now convert this to some arbitrary scale:
		lineQuad.localScale = new Vector3(scaleX, lineQuad.localScale.y, lineQuad.localScale.z);
		
		// Now move the data to the correct place:
		float xPos = lableText.renderer.bounds.center.x + lableText.renderer.bounds.extents.x + 10.0f;
		// The data text sits 10 world units past the label's right edge.
		dataText.position = new Vector3(xPos, dataText.position.y, dataText.position.z);
	}
}
