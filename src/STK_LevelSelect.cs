using UnityEngine;


// In a scene that you wish to display all our levels in
// drag the "STK_LevelSelect" script to the main camera
// You will be able to make changes to the look and feel in the inspector
[ExecuteInEditMode]
public class STK_LevelSelect : MonoBehaviour
{	
	/// <summary>
	/// Both ranges are fractions of Screen.height; CalculateScale reads them only once in Start, so
	/// later inspector changes take effect on the next Start.
	/// </summary>
	[Range(0.015f,0.1f)]
	public float buttonSpace = 0.025f;	// space between the buttons
	[Range(0.05f,0.15f)]
	public float buttonSize = 0.05f;	// size of buttons
	
	public GUISkin menuSkin;			// the GUI skin to set the buttions, text and box style
	public Texture coverTexture;		// the image displayed around the buttons
	public Texture scrollBarTexture;	// the image clicked and dragged around
	
	/// <summary>
	/// Every index into this array assumes at least one entry; OnGUI reads levels[selected] with
	/// selected starting at 0, so an empty array throws on the first frame.
	/// </summary>
	public string[] levels;		// an array that stores level names
	/// <summary>
	/// Defaults to 0, so before any click the load button shows and loads levels[0].
	/// </summary>
	int selected;				// the current selected level to load
	float levelsLength;
	string levelName;
	
	float scrollbarStartPosition_Y;				// the starting position of the scrollbar on screen
	float scrollbarEndPosition_Y;				// the ending position of the scrollbar on screen
	
	float scrollbarPosition_X;					// postion of scrollbar on the x-axis
	float scrollbarPosition_Y;					// postion of scrollbar on the y-axis
	
	float scrollbarSize_X;						// size of scrollbar on the x-axis						
	float scrollbarSize_Y;						// size of scrollbar on the y-axis
	
	float buttonStartPosition_Y;				// the starting position of the first button
	float buttonSize_Y;							// size of buttons on y-axis
	float buttonSize_X;							// size of buttons on x-axis
	float buttonSpacing;						// the amount of spacing between buttons
	float buttonPosition;						// button location
	
	float scroll_Y;								// a calculator for the scroll
	
	float old_y;								// takes note of scrolls previous position
	float old_button;							// takes note of buttons previous position
	
	bool moving;								// confirms if the scroll is moving or not
	
	[Tooltip("Locks all levels after level 1 unless their PlayerPrefs value is set to 1. Use the LevelUnlock prefab in your levels to unlock levels.")]
	public bool useLevelLocks;					// locks levels if you wish

	/// <summary>
	/// One-based level number; the PlayerPrefs key "unlockedLevel_N" uses this number, not the
	/// array index, so entry i is gated by key i+1.
	/// </summary>
	int unlockLevel;
	string status;								// display if level is locked or not

	public BackButtonLS backButton;				// the back button instance
	
	[Range(0f,1f)]
	public float textSize;						// the size to make our text in the GUI
	
	
	void Start()
	{
		CalculateScale();						// calculates postion from screen size
	}
	
	
	void Update()
	{
		MoveScrollBar();						// method to detect the scroll bar being moved
		ScrollLevels();							// method to move all levels using the scroll bar
		// backButton must be assigned in the inspector; Update, OnGUI and CalculateScale all
		// dereference it without a check.
		if(backButton.exitOnESC_Key)
		{
			// GetKey is true on every frame the key is held, so the load may be requested more
			// than once before the scene changes.
			if(Input.GetKey(KeyCode.Escape))
			{
				Application.LoadLevel(backButton.levelName);
			}
		}
	}
	
	/// <summary>
	/// Maps scrollbar travel to list travel. Example at 1000 px height, buttonSize 0.05,
	/// buttonSpace 0.025, 20 levels: (25+50)*20 - 600 - 25 = 875 px of overflow spread over a 600
	/// px track. With few levels there is no overflow, and the list stays where it is.
	/// </summary>
	void ScrollLevels()
	{
		levelsLength = (buttonSpacing+buttonSize_Y)*levels.Length- (Screen.height*0.6f)-buttonSpacing; // calculates distance from top to bottom of buttons
		if(levelsLength < 0)
		{
			levelsLength = 0;																				// levels that all fit do not scroll
		}
		buttonPosition = scrollbarSize_Y- levelsLength* ((scrollbarPosition_Y-scrollbarStartPosition_Y) / (Screen.height*.6f));						// calculates and updates button position to ratio scroll bar position
	}
	
	void MoveScrollBar()
	{
		// The press test runs when a touch begins, but the position read is always
		// Input.mousePosition, which relies on Unity mirroring the first touch to the mouse.
		// While a drag is moving, the press is not taken again, so it keeps its origin.
		if((Input.touchCount>0 && !moving) || Input.GetMouseButtonDown(0))
		{ 			
			if(Input.mousePosition.x >= scrollbarPosition_X)										//
			{																						// mouse or touch
				if(Input.mousePosition.x <= scrollbarPosition_X+scrollbarSize_X)						// detection
				{																					//
					// GUI rects measure y downward from the top while Input.mousePosition measures
					// upward from the bottom, so the scrollbar's GUI y is flipped against
					// Screen.height here.
					if(Input.mousePosition.y <= Screen.height - scrollbarPosition_Y)					//
					{																				//
						if(Input.mousePosition.y >= Screen.height - scrollbarPosition_Y-scrollbarSize_Y)//  inside the scroll bar
						{
							Debug.Log ("something");
							moving = true;															// begin being true
							old_y = Input.mousePosition.y;										//
							old_button = scrollbarPosition_Y;										//
						}
					}
				}
			}
		}
		
		if(Input.touchCount >0 || Input.GetMouseButton(0))
		{
			if(moving==true)
			{
				// Screen y grows upward, so subtracting the current pointer y from the press y
				// turns an upward drag into a smaller GUI y.
				scrollbarPosition_Y = old_button+(old_y - Input.mousePosition.y);
				
				// Clamp keeps the thumb's top edge within 20% to 80% of screen height, matching
				// the 0.6 factor used in ScrollLevels.
				if(scrollbarPosition_Y >= scrollbarEndPosition_Y)				// if the scroll bar is moved to the end
				{
					scrollbarPosition_Y = scrollbarEndPosition_Y;
				}
				if(scrollbarPosition_Y <= scrollbarStartPosition_Y)				// if the scroll bar is moved to the start
				{
					scrollbarPosition_Y = scrollbarStartPosition_Y;
				}
			}
		}    
		// Only mouse release clears the drag state; an ended touch does not clear it here.
		if(Input.GetMouseButtonUp(0) && moving==true)
		{
			moving = false;
		}
	}
	
	void OnGUI()
	{		
		GUI.skin = menuSkin;
		
		// Drawn before the list, cover and scrollbar; IMGUI paints in call order, so everything
		// after this can overlap it.
		if (GUI.Button(new Rect(Screen.width*0.5f,Screen.height*.78f,Screen.width*0.5f,Screen.height*0.1f),  status+levels[selected]))		// detecting a button press
		{
			levelName = levels[selected];
			LoadLevel();
		}
				
		for(int i=0;i<levels.Length;i++)																									// cycles through our level array to 
		{
			scroll_Y = buttonStartPosition_Y + buttonPosition + i*(buttonSize_Y + buttonSpacing);											// get each buttons location
			
			if (GUI.Button(new Rect(Screen.width*0.0525f, scroll_Y,buttonSize_X, buttonSize_Y), levels[i]))									// puts a button in place for each level
			{
				levelName = levels[i];																										// gets the name of the selected button
				selected = i;																												// gets the buttons position id
				unlockLevel = i+1;																											// locked levels +1 to correspond to an unlocked level
				// The locked check here reads the stored flag only while useLevelLocks is set,
				// so "(Locked)" never shows with locks off.
				if(useLevelLocks && unlockLevel!=1 && PlayerPrefs.GetInt("unlockedLevel_"+unlockLevel,0)==0)													// sees if level is locked, the first level never is
				{
					status = "(Locked)  ";																						// adds (locked) if level is locked
				}
				else
				{
					status = string.Empty;																									// makes no changes to the original level name otherwise
				}
			}
		}
		
		// Drawn after the level buttons, so the cover texture frames the list and hides buttons
		// scrolled outside the window it leaves open.
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),coverTexture,ScaleMode.StretchToFill);											// our UI cover image

	
		if(backButton.enable)																												// checks if back button is being used, doesn't display otherwise
		{
		if(GUI.Button(new Rect(backButton.buttonX, backButton.buttonY,backButton.buttonWidth, backButton.buttonHeight), backButton.buttonText))		// detects if back button is presses
			{
				Application.LoadLevel(backButton.levelName);																					// goes back to whatever level is selected
			}
		}
		
		GUI.DrawTexture(new Rect(scrollbarPosition_X,scrollbarPosition_Y,scrollbarSize_X,scrollbarSize_Y),scrollBarTexture,ScaleMode.ScaleToFit);	// our UI scroll bar image
		
	}

	
		
	void LoadLevel()
	{
		if(useLevelLocks)																							// use locks if check box is checked
		{
			// Compares by name, so a duplicate of the first level's name later in the array also
			// bypasses the lock.
			if(levelName == levels[0])																				// first level is always unlocked
			{
				Application.LoadLevel(levelName);
			}
			else if (PlayerPrefs.GetInt("unlockedLevel_"+unlockLevel,0)==1) 										// detecting our player prefs
			{
				Application.LoadLevel(levelName);
			}
			else
			{
				Debug.Log("This level is locked: Level "+unlockLevel+"\nPlayerPrefs location: unlockedLevel_"+unlockLevel);
			}
		}
		else
		{
			Application.LoadLevel(levelName);																	// loads pressed level
		}
	}
	
	/// <summary>
	/// Pixel sizes come from the screen size at Start only; a later resolution change leaves the
	/// layout unchanged. menuSkin must be assigned, and editing its font size changes the shared
	/// skin asset.
	/// </summary>
	void CalculateScale()
	{
		float myTextHeight_Scale = Screen.height*textSize;														// calculate our text scale
		menuSkin.button.fontSize = ((int)(myTextHeight_Scale));													// change the text scale from this
		
		scrollbarStartPosition_Y = Screen.height*0.2f;															// scroll bar start position
		scrollbarEndPosition_Y = Screen.height*0.8f;															// scroll bar end position
		scrollbarPosition_Y = scrollbarStartPosition_Y;															// scroll bar position
		scrollbarPosition_X = Screen.width*0.425f;																// scroll bar position
		scrollbarSize_Y = Screen.height*0.1f;																	// scroll bar size
		scrollbarSize_X = Screen.width*0.075f;																	// scroll bar size
		
		buttonSpacing = Screen.height*buttonSpace;																// button space between
		buttonStartPosition_Y = Screen.height*.13f;																// button starting position
		buttonSize_Y = Screen.height*buttonSize;																// button size
		buttonSize_X = Screen.width*0.35f;																		// button size
		
		if(backButton.enable)																					// if back button is anabled calculates postion from screen size
		{
			backButton.buttonWidth = Screen.width*backButton.width;
			backButton.buttonHeight = Screen.height*backButton.height;
			backButton.buttonX = Screen.width * backButton.positionX;
			backButton.buttonY = Screen.height * backButton.positionY;
		}
	}
}
