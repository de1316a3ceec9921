using UnityEngine;


/// <summary>
/// Serializable so it appears as a nested group in the inspector; the position and size ranges are
/// fractions of the screen.
/// </summary>
[System.Serializable]
public class PlayButton
{
	public string levelName;			// the level that will load when startig the game
	public string buttonText;			// text value of button

	[Range(0,1)]
	public float positionX;
	[Range(0,1)]
	public float positionY;
	[Range(0,1)]
	public float width;
	[Range(0,1)]
	public float height;
	
	/// <summary>
	/// Hidden pixel values, expected to be filled from the fractions above by screen width and
	/// height, like backButton in STK_LevelSelect.
	/// </summary>
	[HideInInspector]
	public float buttonX;				// the calculated x position on screen
	[HideInInspector]
	public float buttonY;				// the calculated y position on screen
	[HideInInspector]
	public float buttonWidth;			// the calculated width of the button
	[HideInInspector]
	public float buttonHeight;			// the calculated height of the button
	
	public bool enable = true;			// checks to see if it is enabled or not in inspector
}

[System.Serializable]
public class LevelSelectButton
{
	public string levelName;			// the level select scene to load
	public string buttonText;			// text displaying the the words level selct on it
	
	[Range(0,1)]
	public float positionX;
	[Range(0,1)]
	public float positionY;
	[Range(0,1)]
	public float width;
	[Range(0,1)]
	public float height;

	[HideInInspector]
	public float buttonX;				// the calculated x position on screen
	[HideInInspector]
	public float buttonY;				// the calculated y position on screen
	[HideInInspector]
	public float buttonWidth;			// the calculated width of the button
	[HideInInspector]
	public float buttonHeight;			// the calculated height of the button
		
	public bool enable = true;			// checks to see if it is enabled or not in inspector
}

/// <summary>
/// Has no levelName; pressing it is meant to show the nested optionsMenu rather than load a scene.
/// </summary>
[System.Serializable]
public class OptionsButton
{
	public string buttonText;			// button text
	
	[Range(0,1)]
	public float positionX;
	[Range(0,1)]
	public float positionY;
	[Range(0,1)]
	public float width;
	[Range(0,1)]
	public float height;
	
	[HideInInspector]
	public float buttonX;				// the calculated x position on screen
	[HideInInspector]
	public float buttonY;				// the calculated y position on screen
	[HideInInspector]
	public float buttonWidth;			// the calculated width of the button
	[HideInInspector]
	public float buttonHeight;			// the calculated height of the button
	
	public OptionsMenu optionsMenu;
	
	public bool enable = true;			// checks to see if it is enabled or not in inspector
}

[System.Serializable]
public class OptionsMenu
{
	/// <summary>
	/// Serialized, so whatever is ticked in the inspector is the open state at startup.
	/// </summary>
	public bool showOptions;			// detects to see if its open on screen
	public GraphicsDisplay graphicsDisplay;
	public GraphicsUp graphicsUp;
	public GraphicsDown graphicsDown;
	public AudioOptions audioOptions;
	public BackButton backButton;
}
