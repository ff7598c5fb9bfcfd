/*
 * Fits a TextMesh's character size, between minSize and maxSize, to the box spanned by two corner
 * transforms, in edit mode as well. Each frame it resolves the text, either a Translator lookup by
 * tag or alternateDisplayText when the tag is empty. It recalculates only when that text or either
 * corner has moved. Sizing measures the text on one line against the box width and, for text
 * containing spaces, split over two lines against the height.
 */
using System;
using UnityEngine;

[Serializable()]
[ExecuteInEditMode]
public class LanguageTextFitter : MonoBehaviour {
	public	string textHashTag;
	public	string alternateDisplayText;

	public	Transform topRight;
	public	Transform bottomLeft;
	
	public	TextMesh targetText;

	public	float maxSize;
	public	float minSize;
	
	private String currentDisplayText;
	
	private Vector3 topRightLastPos;
	private Vector3 bottomLeftLastPos;

	public LanguageTextFitter() {
		textHashTag = string.Empty;
		alternateDisplayText = string.Empty;
		
		maxSize = 8f;
		minSize = 6f;
		
		currentDisplayText = String.Empty;
		topRightLastPos = Vector3.zero;
		bottomLeftLastPos = Vector3.zero;
	}
	
	public void Start () {
		UpdateTextManagement();
	}
	
	public void Update () {
		UpdateTextManagement();
	}

	private void UpdateTextManagement() {
		if( targetText != null && topRight != null && bottomLeft != null ) {
			bool needToUpdate = false;
			
			String textToDisplay = String.Empty;
			if( textHashTag.Length == 0 ) textToDisplay = alternateDisplayText;
			else textToDisplay = Translator.GetText( textHashTag );
			if( textToDisplay != currentDisplayText ) {
				currentDisplayText = textToDisplay;
				needToUpdate = true;
			}
			
			if( topRight.position != topRightLastPos || bottomLeft.position != bottomLeftLastPos ) {
				needToUpdate = true;
				
				topRightLastPos = topRight.position;
				bottomLeftLastPos = bottomLeft.position;
			}
			
			if( needToUpdate ) UpdateText();
		}
	}
	
	private void UpdateText() {
		if( currentDisplayText.Length <= 0 ) return;
		if( targetText != null && topRight != null && bottomLeft != null ) {
			// Sizes are corner differences in world units, so bottomLeft must sit below and left
			// of topRight for them to be positive.
			float newSizeX = topRightLastPos.x - bottomLeftLastPos.x;
			float newSizeY = topRightLastPos.y - bottomLeftLastPos.y;
			
			float oneLineSize = CalculateSizeForSingleLine( newSizeX );
			
			float twoLineSize = 0;
			String twoLineTextToTest = String.Empty;
			if( currentDisplayText.Contains(" ") ) {
				bool doTwoLines = false;
				// This is measured after CalculateSizeForSingleLine has applied its size, so it
				// tests whether the one-line text fits the width at that size.
				if( targetText.renderer.bounds.size.x < newSizeX ) doTwoLines = true;
		
		
				String[] allWords = currentDisplayText.Split(" "[0]);
				if( allWords.Length > 0 ) {
					// The line break goes before the first word that would push the first line
					// past half the text's length. For "Start new game" (14 characters, half 7),
					// "Start new" has 9, so the result is "Start\nnew game".
					var halfAmount = currentDisplayText.Length/2;
					twoLineTextToTest = allWords[0];
					var newLineSet = false;
					for( int i = 1; i < allWords.Length; i++ ) if( newLineSet ) twoLineTextToTest += " " + allWords[i];
					else {
						var combinedTxt = twoLineTextToTest + " " + allWords[i];
						if( combinedTxt.Length > halfAmount ) {
							twoLineTextToTest += "\n" + allWords[i];
							newLineSet = true;
						}else{
							twoLineTextToTest = combinedTxt;
						}
					}
					twoLineTextToTest.Remove( twoLineTextToTest.Length-1, 1 );
					
				}
				// This call leaves the two-line text and its size on the TextMesh. The branch
				// below swaps in the single line only when that line fits and gets the larger
				// size.
				twoLineSize = CalculateSizeForMultipleLines( twoLineTextToTest, newSizeY );
				
				if( doTwoLines && oneLineSize > twoLineSize ) {
					targetText.text = currentDisplayText;
					targetText.characterSize = oneLineSize;
				}
			}
		}
	}
	
	/// <summary>
	/// Tries maxSize first and keeps it if the rendered height fits. Otherwise it tries minSize,
	/// returns it if even that overflows, and else interpolates between the two. For example,
	/// heights of 2 and 1.5 in a 1.8 box give 0.6, so the size is 6+2*0.6=7.2.
	/// </summary>
	private float CalculateSizeForMultipleLines( String twoLineText, float placeSizeY ) {
		targetText.text = twoLineText;
		targetText.characterSize = maxSize;
		
		float maxSizeY = targetText.renderer.bounds.size.y;
		if( maxSizeY > placeSizeY ) {
			targetText.characterSize = minSize;
			float minSizeY = targetText.renderer.bounds.size.y;
			if( minSizeY > placeSizeY ) return targetText.characterSize;
			else {
				float lerpPos = Mathf.InverseLerp( minSizeY, maxSizeY, placeSizeY );
				targetText.characterSize = minSize+((maxSize-minSize)*lerpPos);
				return targetText.characterSize;
			}
		}else return targetText.characterSize;
	}
	
	/// <summary>
	/// Does the same search as above, but measures the rendered width of the single-line text.
	/// </summary>
	private float CalculateSizeForSingleLine( float placeSizeX ) {
		targetText.text = currentDisplayText;
		targetText.characterSize = maxSize;
		
		float maxSizeX = targetText.renderer.bounds.size.x;
		if( maxSizeX > placeSizeX ) {
			targetText.characterSize = minSize;
			float minSizeX = targetText.renderer.bounds.size.x;
			if( minSizeX > placeSizeX ) return targetText.characterSize;
			else {
				float lerpPos = Mathf.InverseLerp( minSizeX, maxSizeX, placeSizeX );
				targetText.characterSize = minSize+((maxSize-minSize)*lerpPos);
				return targetText.characterSize;
			}
		}else return targetText.characterSize;
	}
}
