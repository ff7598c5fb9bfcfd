/*
 * Shows the diary entry for the save's current mission as pages of text, after a logo screen.
 * StartMenu fetches the translated text, and SplitTextForPage wraps it word by word into
 * pageStrings by measuring the rendered TextMesh against areas set by corner transforms, beside a
 * mission photo when GetPhoto finds one. DiaryContinue steps from the logo through each page using
 * the menu manager's callback fades, then changes to nextMenu. Music comes from the original
 * tracks or from levelMusicList.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
[ExecuteInEditMode]
public class DiaryMenuHandle : MobileMenuHandle {

	//what menu to go next after the menu
	public string nextMenu = string.Empty;
	public MobileMenuManager menuManger;
	
	//text mesh used for adding text to
	public TextMesh nonImageTextLocation;
	public TextMesh imageTextLocation;
	public Transform nonTextUpRight;
	public Transform nonTextBottomLeft;
	public Transform textUpRight;
	public Transform textBottomLeft;
	
	public Renderer imageRenderer;
	public ScaleUsingCamera imageScale;
	private List<string> pageStrings = new List<string>();
	/// <summary>
	/// Index into pageStrings of the page on display; reset to 0 by StartMenu and advanced by
	/// DiaryContinue.
	/// </summary>
	private int currentDiaryPage;
	
	public Vector2 photoOriginalSize = new Vector2(100,100);
	private bool photoLandscape = false;
	
	[System.Serializable]
	public class PhotoCriteriaItem
	{
		/// <summary>
		/// Matched against the save's MissionUpto in GetPhoto; the first entry with a matching
		/// missionID wins.
		/// </summary>
		public int missionID;
		public Texture photo;
		public Vector2 photoOriginalSize = new Vector2(100,100);
		public bool photoLandscape = false; 
	}
	
	public PhotoCriteriaItem[] photos = new PhotoCriteriaItem[0];

	private bool onDiaryLogo = false;  //about log and text
	public GameObject diaryLogo;
	public GameObject diaryPageRoot;
	
	/// <summary>
	/// Class for the Remstered Soundtrack
	/// </summary>
	[System.Serializable]
	public class RemasteredMusicItem
	{
		public string trackName = string.Empty;
		public List<int> levelList = new List<int>();
	}
	
	public RemasteredMusicItem[] levelMusicList = new RemasteredMusicItem[0];
	
	public bool testMissingLevelNumbers = false;
	public int nuberOfLevels = 260;
	
	/// <summary>
	/// Runs once each time testMissingLevelNumbers is ticked (ExecuteInEditMode lets this run in
	/// the editor): each level from 0 to nuberOfLevels - 1 is logged if no track lists it, and
	/// logged for every track after the first that lists it, e.g. level 5 in tracks A and B logs a
	/// duplicate in B.
	/// </summary>
	public override void Update ()
	{
		if (testMissingLevelNumbers)
		{
			for (int i = 0; i< nuberOfLevels; i++)
			{
				bool found = false;
				foreach(RemasteredMusicItem item in levelMusicList)
				{
					if (item.levelList.Contains(i))
					{
						if (found)
						{
							Debug.Log("Duplicate Found: " + i + " in " + item.trackName);	
						}

						found = true;
					}
				}

				if (!found)
				{
					Debug.Log("Not Found: " + i);	
				}
			}

			testMissingLevelNumbers = false;
		}	
	}
	
	public override void StartMenu ()
	{
		base.StartMenu ();
					
		pageStrings.Clear();
		currentDiaryPage = 0; //reset
	
		// The text key is "Dir" followed by the mission number, and the same number selects the
		// photo.
		SplitTextForPage(Translator.GetText ("Dir" + SaveLoadData.currentSaveData.MissionUpto),SaveLoadData.currentSaveData.MissionUpto);
	
		onDiaryLogo = true;
		if (diaryLogo != null && diaryPageRoot != null)
		{
			diaryLogo.SetActive(true);
			diaryPageRoot.SetActive(false);
		}
	}

	public override void EndMenu ()
	{
		base.EndMenu ();
	}
	

	//when someone continues the text next happens
	public virtual void DiaryContinue()
	{
		
	
		if (onDiaryLogo)
		{
			menuManger.StartCallBackFade(new MenuCallable(SwitchDiaryToDiaryPage));
		}
		else
		{
	
			currentDiaryPage++; //move down a page
	
			// With no pages, or past the last one, this falls through to nextMenu; e.g. with 3
			// pages the first press leaves the logo for page 0, the next two show pages 1 and 2,
			// and the fourth changes menu.
			if (currentDiaryPage < pageStrings.Count)
			{
		
				//switch to next page
				menuManger.StartCallBackFade(new MenuCallable(SwitchDiaryContent));
	
			}
			else
			{
				//finsh menu go to next menu
	
				if (nextMenu.Length > 0 && menuManger != null)
				{
					menuManger.ChangeMenu(nextMenu);	
				}
			}
		}
	}

	//pick the music for the diary (original or remastered soundtrack)
	public override string GetMusicTrack()
	{
		Debug.Log("Diary music selector");

		if (saveLoadSettings.currentSettingsData.OGSoundTrack)
		{
			if (originalMusicTracks.Length > 0)
			{
				// Random.Range with ints excludes the upper bound, so any index from 0 to Length -
				// 1 can be picked.
				return originalMusicTracks[Random.Range(0, originalMusicTracks.Length)];
			}
		}
		else
		{
			// The first track whose level list holds the current mission is used; with none, the
			// empty string below is returned.
			foreach(RemasteredMusicItem item in levelMusicList)
			{
				if (item.levelList.Contains(SaveLoadData.currentSaveData.MissionUpto))
				{
					return item.trackName;
				}
			}
		}

		return string.Empty;
	}

	//switch pages
	private void SwitchDiaryContent()
	{
		// Pages after the first always go in the text area without the photo, as SplitTextForPage
		// stops using the photo area once the first page fills.
		imageRenderer.gameObject.SetActive(false);
		
		imageTextLocation.text = string.Empty;
		nonImageTextLocation.text = 	pageStrings[currentDiaryPage];
	}
	
	//switch to the diary 
	private void SwitchDiaryToDiaryPage()
	{
		if (diaryLogo != null && diaryPageRoot != null)
		{
			diaryLogo.SetActive(false);
			diaryPageRoot.SetActive(true);
		}
		onDiaryLogo = false;
	}
		
	//get the picture for the correct section of the game (if any)
	private Texture GetPhoto(int photoID)
	{
		foreach(PhotoCriteriaItem photo in photos)
		{
			if (photo.missionID == photoID)
			{

				// Besides returning the texture, records the photo's size, which SplitTextForPage
				// hands to imageScale, and its orientation.
				photoOriginalSize = photo.photoOriginalSize;
				photoLandscape = photo.photoLandscape;
				return photo.photo;
			}
		}
		
		return null;
	}
	
		private string[] SplitTextForPage(string contentText,int levelID)
{

		
		//check the parameters
		if (nonTextUpRight == null || nonTextBottomLeft == null || textUpRight == null || textBottomLeft == null || imageTextLocation == null || nonImageTextLocation == null )
		{
			// Without every corner transform and both text meshes no pages are built, so
			// pageStrings stays empty.
			return null;
		}
		
		bool shouldDisplayImage = false;
		bool imageText = false; //which block of text
		
		//get image if any
		Texture photo = GetPhoto(levelID);
		if (photo != null)
		{
			shouldDisplayImage = true; //display image
			imageRenderer.gameObject.SetActive(true); //turn on
			imageRenderer.renderer.material.mainTexture = photo;  //show
			imageScale.originalTextureSize = photoOriginalSize;

			imageText = true;
			shouldDisplayImage = true;
			
		}
		else
		{
			imageText = false;
			shouldDisplayImage = false;
			imageRenderer.gameObject.SetActive(false); //turn off
		}
			
			
			
		
		string overallMessage = string.Empty; //text of the current page
		nonImageTextLocation.text = string.Empty;
		imageTextLocation.text = string.Empty;
		
		//calculate available space
		int nonTextHeight = (int)(nonTextUpRight.position.y - nonTextBottomLeft.position.y);
		int nonTextWidth = (int)(nonTextBottomLeft.position.x - nonTextUpRight.position.x);
		
		int textHeight = (int)(textUpRight.position.y - textBottomLeft.position.y); 
		int textWidth = (int)(textBottomLeft.position.x - textUpRight.position.x);
		
		//now go through the text words
		string[] words = contentText.Split(new [] { " "[0] });
		
		
		 		// overallMessage holds the accepted text of the current page while the mesh holds
		 		// it plus the candidate word; if the mesh grows too wide the word moves to a new
		 		// line, and if that makes it too tall the accepted text becomes a page and the
		 		// word starts the next one.
		 		for (int i = 0; i < words.Length; i++)
		 		{
		 			if (shouldDisplayImage)
		 			{
		 				imageTextLocation.text = imageTextLocation.text + " " + words[i];
		
		 				if (imageTextLocation.renderer != null)
		 				{
		 			
		 					if (imageTextLocation.renderer.bounds.size.x > textWidth) //add new line
		 					{
		 						imageTextLocation.text = overallMessage + "\n" + words[i];
		
		 						//check
		 						if  (imageTextLocation.renderer.bounds.size.y > textHeight) //add new page
		 						{
		 
		 
		 							pageStrings.Add(overallMessage);
		
		 							//also move the word across to next page
		 							overallMessage = words[i];
		 							nonImageTextLocation.text = words[i];
		 							
		 							// From the second page on, words are measured against the area
		 							// without the photo.
		 							shouldDisplayImage = false;
		 						}
		 						else
		 						{
		 							//fits
		 
		 							overallMessage =  overallMessage + "\n" + words[i];		
		 						}
		 					}
		 					else
		 					{
		 						overallMessage =  overallMessage + " " + words[i];
		
		 					}
		 				}
		 				
		 				
		 			}
		 			else
		 			{
		
		 				nonImageTextLocation.text = nonImageTextLocation.text + " " + words[i];
		 				
		 				if (nonImageTextLocation.renderer != null)
		 				{
		 					if (nonImageTextLocation.renderer.bounds.size.x > nonTextWidth) //add new line
		 					{
		 						nonImageTextLocation.text = overallMessage + "\n" + words[i];
		
		 						//check
		 						if  (nonImageTextLocation.renderer.bounds.size.y > nonTextHeight) //add new page
		 						{
		 
		 
		 							pageStrings.Add(overallMessage);
		
		 							//also move the word across to next page
		 						
		 							nonImageTextLocation.text = words[i];
		 							overallMessage = words[i];
		
		 						}
		 						else
		 						{
		 							//fits
		
		 							overallMessage =  overallMessage + "\n" + words[i];		
		 						}
		 					}
		 					else
		 					{
		 				
		 						overallMessage =  overallMessage + " " + words[i];
		
		 					}
		 				}
		 			}
		 		}
		
		// Stores the last, partly filled page, so any call that gets past the parameter check
		// yields at least one page.
		pageStrings.Add(overallMessage);
		
		
		if (imageText)
		{
			// Shows the first page (currentDiaryPage is 0 after StartMenu) in whichever mesh
			// matches the photo choice.
			imageTextLocation.text = pageStrings[currentDiaryPage];
			nonImageTextLocation.text = string.Empty;
		}
		else
		{
			nonImageTextLocation.text = pageStrings[currentDiaryPage];
			imageTextLocation.text = string.Empty;
		}

		return null;
	}
	
}
