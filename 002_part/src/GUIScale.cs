/*
 * Sizes and places a textured object as a screen-space GUI element for the main camera or
 * SpecificCamIfNeeded. Start first picks the texture that matches the button flags. If enabled, it
 * then sets x and z scale from the visible world width and the texture's aspect ratio. Finally, if
 * enabled, it moves the object to a fraction of the screen, or an offset from a parent's screen
 * point, near the near clip plane.
 */
using System;
using UnityEngine;

 [System.Serializable]
public class GUIScale : MonoBehaviour
{
	
	// Infor For Locating It 
	
		public bool ScalePosition =  true ;
	
		
		public Vector2 PositionIndent = new Vector2();
	
		
		public Transform ParentIfAny ;
	
		
		public float ObjectDepth ; 
	
		
		
	// For Sizing 
	
		public bool AutomaticScaling =  true ;
	
		
		public Texture2D TextureIfUsed ;
	
		
		public  float ObjectSize =  1 ;
	
		
	
	// If Button
		public Texture2D DownTextureIfUsed ;
	
		
		
		public Texture2D ClickedTextureIfUsed ;
	
		
		
		public bool ButtonDownIfAble ;
	
		
		
		
		public bool ButtonClickedIfAble ;
	
		
		
		
	// Advanced Stuff
		public bool OriginalSizeUsed ;
	
		
		
		public Vector2 OriginalSize = new Vector2();
		
		public Camera SpecificCamIfNeeded ;
	
		 
 public virtual void ApplyNewTexture (Texture2D newTex){
		// Null is ignored. A new texture shows at once whatever the button flags are, and the
		// scale is not recomputed for its aspect ratio.
		if (newTex != null )
		{
			TextureIfUsed = newTex ;
			renderer.material.mainTexture = newTex ;
		}
	}
	
	 
 public virtual void Start (){
		if (TextureIfUsed != null )
		SetTexture();
		
		if (AutomaticScaling)
		GetAutomaticScale();
		
		if (ScalePosition)
		 CalculateLocation();
	
	}
	
	 
 public virtual void Update  (){
	
}
	
	// Maths
	 
	 
 public virtual void GetAutomaticScale (){
		Camera c = Camera.main ;
		if (SpecificCamIfNeeded != null )
			c = SpecificCamIfNeeded ;
			
		var widthOfTex = ( float) 1 ;
		if (TextureIfUsed != null )
		{
			if ( ! OriginalSizeUsed ) 
				widthOfTex = ((float) TextureIfUsed.width + 0)  / ( (float)TextureIfUsed.height + 0) ;
			else 
				widthOfTex = ( OriginalSize.x + 0) / ( OriginalSize.y + 0) ;
			
			// Unprojecting the two opposite screen corners onto the near plane gives the visible
			// world width; dividing by 300 and capping the result gives RelativeDistanceX.
			var v3Bottom = c.ScreenToWorldPoint( new Vector3( 0 + 1 * Screen.width , 0 + 1 * Screen.height , c.nearClipPlane )  );
			var v3Top = c.ScreenToWorldPoint( new Vector3( 0 + 0 * Screen.width , 0 + 0 * Screen.height , c.nearClipPlane )  );
			
			var RelativeDistanceX = (v3Bottom.x - v3Top.x )/300;
			
			//minmax
			if ( RelativeDistanceX >= 0.002516655f )
				RelativeDistanceX = 0.002516655f ;
			
			// Example: a 256 by 128 texture gives a ratio of 2, so with ObjectSize 1 and
			// RelativeDistanceX 0.002 the x scale is 0.004 and the z scale 0.002, while y is
			// untouched.
			var width = ObjectSize * (1 * RelativeDistanceX) * widthOfTex  ;
			Vector3 scaleX = transform.localScale ;
			scaleX.x = width  ;
			transform.localScale = scaleX ;
			
				// Depth 
			var depth = 1 * (ObjectSize * 1  ) * RelativeDistanceX  ;
			Vector3 scaleZ = transform.localScale ;
			scaleZ.z = depth  ;
			transform.localScale = scaleZ ;
			
		}
		else 
		{
			Vector3 scaleX = transform.localScale ;
			scaleX.x = 0.1f ;
			transform.localScale = scaleX ;
			
			Vector3 scaleZ = transform.localScale ;
			scaleZ.z = 0.1f   ;
			transform.localScale = scaleZ ;
		}
		
	}
	 
	 
 public virtual void CalculateLocation (){
		Camera c = Camera.main ;
		if (SpecificCamIfNeeded != null )
			c = SpecificCamIfNeeded ;
			
		Vector3 pos = new Vector3()	 ;
		
		
		if (ParentIfAny == null )
		{
			// PositionIndent is a fraction of screen size measured from the bottom-left, so (0.5,
			// 0.5) lands on the screen centre.
			pos = c.ScreenToWorldPoint(new Vector3(0 + PositionIndent.x * Screen.width , 0 + PositionIndent.y * Screen.height , c.nearClipPlane ) ) ;
			Vector3 posX = transform.position ;
			posX.x = pos.x ;
			transform.position = posX ;
			Vector3 posY = transform.position ;
			posY.y = pos.y ;
			transform.position = posY ;
		}
		else 
		{
			// With a parent, the indent offsets the parent's screen position, so the element
			// tracks the parent on screen.
			var sPos = c.WorldToScreenPoint( ParentIfAny.position ) ;
			pos = c.ScreenToWorldPoint(new Vector3(sPos.x + PositionIndent.x * Screen.width , sPos.y + PositionIndent.y * Screen.height , c.nearClipPlane ) ) ;
			Vector3 posX = transform.position ;
			posX.x = pos.x ;
			transform.position = posX ;
			Vector3 posY = transform.position ;
			posY.y = pos.y  ;
			transform.position = posY ;
		}
		
		Vector3 posZ = transform.position ;
		posZ.z = pos.z  + 0.002f  + ObjectDepth ;
		transform.position = posZ ;
		
	}
	
	 
 public virtual void SetTexture (){
		// The clicked flag beats the down flag. Down without a DownTextureIfUsed falls back to
		// TextureIfUsed, while clicked always uses ClickedTextureIfUsed.
		if ( ! ButtonClickedIfAble )
			if ( ! ButtonDownIfAble )
				renderer.material.mainTexture = TextureIfUsed ;
			else 
			{
				if ( DownTextureIfUsed == null )
					renderer.material.mainTexture = TextureIfUsed ;
				else 
					renderer.material.mainTexture = DownTextureIfUsed ;
			}
		else 
			renderer.material.mainTexture = ClickedTextureIfUsed ;
	}
	
}
