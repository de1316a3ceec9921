/*
 * Drives a main menu and an options screen for audio and graphics quality, drawn with Unity's
 * immediate-mode GUI. The inspector gives each control its position and size as fractions of the
 * screen; CalculateScale turns them into pixel rectangles in Start, and OnGUI draws from those
 * pixel fields. Start also restores the saved audio and quality choices from PlayerPrefs, and the
 * options screen writes them back. The showOptions flag on the nested options menu selects which
 * view OnGUI draws, and Update and the options back button both clear it.
 */
using UnityEngine;

/// <summary>
/// Layout and state for the audio toggle and its label. The Range fields are screen fractions set
/// in the inspector; the hidden fields hold the pixel values CalculateScale derives from them, kept
/// separately for the toggle and the label.
/// </summary>
[System.Serializable]
public class AudioOptions
{
	/// <summary>
	/// Caption drawn on the toggle; UpdateAudio overwrites it with ON or OFF from toggleAudio, so a
	/// value typed in the inspector is replaced once UpdateAudio runs.
	/// </summary>
	public string buttonStatus;
	/// <summary>
	/// True means audio plays. Start sets it from the saved Audio string, and the toggle in OnGUI
	/// rewrites it on each pass while options are open.
	/// </summary>
	[HideInInspector] public bool toggleAudio;
	public string labelText;
	[Range(0,1)]public float	positionX;
	[Range(0,1)]public float	positionY;
	[Range(0,1)]public float 	width; 
	[Range(0,1)]public float 	height; 
	[HideInInspector] public float buttonX;
	[HideInInspector] public float buttonY;
	[HideInInspector] public float buttonWidth;
	[HideInInspector] public float buttonHeight;
	[Range(0,1)]public float	labelPositionX;
	[Range(0,1)]public float	labelPositionY;
	[Range(0,1)]public float 	labelWidth; 
	[Range(0,1)]public float 	labelHeight;
	[HideInInspector] public float labelButtonX;
	[HideInInspector] public float labelButtonY;
	[HideInInspector] public float labelButtonWidth;
	[HideInInspector] public float labelButtonHeight;
}

[System.Serializable]
public class BackButton
{
	public string buttonText;
	[Range(0,1)]public float positionX;
	[Range(0,1)]public float positionY;
	[Range(0,1)]public float width; 
	[Range(0,1)]public float height; 
	[HideInInspector] public float buttonX;
	[HideInInspector] public float buttonY;
	[HideInInspector] public float buttonWidth;
	[HideInInspector] public float buttonHeight;
}

[System.Serializable]
public class GraphicsUp
{
	public string buttonText;
	[Range(0,1)]public float positionX;
	[Range(0,1)]public float positionY;
	[Range(0,1)]public float width; 
	[Range(0,1)]public float height; 
	[HideInInspector] public float buttonX;
	[HideInInspector] public float buttonY;
	[HideInInspector] public float buttonWidth;
	[HideInInspector] public float buttonHeight;
}

[System.Serializable]
public class GraphicsDown
{
	public string buttonText;
	[Range(0,1)]public float positionX;
	[Range(0,1)]public float positionY;
	[Range(0,1)]public float width; 
	[Range(0,1)]public float height; 
	[HideInInspector] public float buttonX;
	[HideInInspector] public float buttonY;
	[HideInInspector] public float buttonWidth;
	[HideInInspector] public float buttonHeight;
}

/// <summary>
/// Layout for the quality label; buttonText is a prefix drawn before qualityString, which holds the
/// current quality name.
/// </summary>
[System.Serializable]
public class GraphicsDisplay
{
	public string buttonText;
	[Range(0,1)]public float positionX;
	[Range(0,1)]public float positionY;
	[Range(0,1)]public float width; 
	[Range(0,1)]public float height; 
	[HideInInspector] public float buttonX;
	[HideInInspector] public float buttonY;
	[HideInInspector] public float buttonWidth;
	[HideInInspector] public float buttonHeight;
}

[System.Serializable]
public class QuitButton
{
	/// <summary>
	/// When set, Update uses Escape to close the options screen if it is open and to quit
	/// otherwise.
	/// </summary>
	public bool exitOnESC_Key;
	public bool enable = true;
	public string buttonText;
	[Range(0,1)]public float positionX;
	[Range(0,1)]public float positionY;
	[Range(0,1)]public float width; 
	[Range(0,1)]public float height; 
	[HideInInspector] public float buttonX;
	[HideInInspector] public float buttonY;
	[HideInInspector] public float buttonWidth;
	[HideInInspector] public float buttonHeight;
}

[ExecuteInEditMode()]
public class STK_MainMenu : MonoBehaviour 
{
	/// <summary>
	/// Activated by the play button; the play button in this class switches on this object rather
	/// than loading a scene.
	/// </summary>
	public GameObject player;
	public GUISkin menuSkin;
	
	[Range(0,1)]public float textSizeButton;
	[Range(0,1)]public float textSizeToggle;
	[Range(0,1)]public float textSizeLabel;
	
	public GUIText loadingText;
	public GUITexture loadingTexture;
	public PlayButton playButton;
	public LevelSelectButton levelSelectButton;
	public OptionsButton optionsButton;
	public QuitButton quitButton;

	/// <summary>
	/// Once set by play or level select it stays true in this class, so the main buttons stop
	/// drawing for the rest of this object's life.
	/// </summary>
	private bool loading;
	/// <summary>
	/// Text placed after graphicsDisplay.buttonText: a colon, spaces and the name of the active
	/// quality level, refreshed in Start and after each quality change.
	/// </summary>
	private string qualityString;

	void Start () 
	{
		CalculateScale();
		
		if (optionsButton.enable)
		{
			// Audio defaults to ON when nothing is stored. A stored value other than ON or OFF
			// matches neither test and leaves toggleAudio as it was; UpdateAudio then saves
			// whichever state that is.
			if (PlayerPrefs.GetString("Audio", "ON") == "OFF")	{optionsButton.optionsMenu.audioOptions.toggleAudio = false;}
			if (PlayerPrefs.GetString("Audio", "ON") == "ON")	{optionsButton.optionsMenu.audioOptions.toggleAudio = true;}
			// With no saved Quality, GetInt returns 0, so the first launch applies quality level
			// 0.
			int savedQualityLevel = PlayerPrefs.GetInt("Quality");
			QualitySettings.SetQualityLevel(savedQualityLevel, true);
			qualityString = ":  " +  QualitySettings.names[QualitySettings.GetQualityLevel()];
			// Applies the restored audio state to AudioListener.pause and writes it back to
			// PlayerPrefs before the first frame.
			UpdateAudio();
		}
	}
	
	void Update () 
	{
		if (quitButton.exitOnESC_Key)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if (optionsButton.optionsMenu.showOptions) 
					optionsButton.optionsMenu.showOptions = false;
				else 
					Application.Quit();
			}
		}
	}
	
	/// <summary>
	/// Draws one of two views: the main buttons when options are hidden and nothing is loading, or
	/// the options controls when showOptions is set. Unity can call this several times per frame,
	/// once per GUI event, and a button returns true only on the event that completes the click.
	/// </summary>
	void OnGUI()
	{
		GUI.skin = menuSkin;
		
		if (!optionsButton.optionsMenu.showOptions && !loading)
		{
			if (playButton.enable) 
			{
				if (GUI.Button(new Rect(playButton.buttonX, playButton.buttonY, playButton.buttonWidth, playButton.buttonHeight), playButton.buttonText))
				{
					loading = true;
					loadingText.enabled = true;
					loadingTexture.enabled = true;
					// The audio and quality choices are stored with SetString and SetInt; Save
					// writes them to disk before the scene changes, and only when the options
					// screen is enabled.
					if (optionsButton.enable) PlayerPrefs.Save();
					player.SetActive(true);
				}
			}
			
			if (levelSelectButton.enable) 
			{
				if (GUI.Button(new Rect(levelSelectButton.buttonX, levelSelectButton.buttonY, levelSelectButton.buttonWidth, levelSelectButton.buttonHeight), levelSelectButton.buttonText))
				{
					loading = true;
					loadingText.enabled = true;
					loadingTexture.enabled = true;
					if (optionsButton.enable) PlayerPrefs.Save();
					Application.LoadLevel(levelSelectButton.levelName);
				}
			}
			
			if (optionsButton.enable) 
			{
				if (GUI.Button(new Rect(optionsButton.buttonX, optionsButton.buttonY, optionsButton.buttonWidth,optionsButton.buttonHeight), optionsButton.buttonText))
				{
					optionsButton.optionsMenu.showOptions = true;
				} 
			}
			
			if (quitButton.enable)
			{
				if (GUI.Button(new Rect(quitButton.buttonX, quitButton.buttonY, quitButton.buttonWidth, quitButton.buttonHeight), quitButton.buttonText))
				{
					Application.Quit();
				}
			}
		}
		
		if (optionsButton.optionsMenu.showOptions)
		{
			if (GUI.Button(new Rect(optionsButton.optionsMenu.backButton.buttonX, optionsButton.optionsMenu.backButton.buttonY, optionsButton.optionsMenu.backButton.buttonWidth, optionsButton.optionsMenu.backButton.buttonHeight), optionsButton.optionsMenu.backButton.buttonText))
			{
				optionsButton.optionsMenu.showOptions = false;
			}
			
			// GUI.Toggle returns the new state, which is stored straight back; UpdateAudio at the
			// end of this block then applies it.
			optionsButton.optionsMenu.audioOptions.toggleAudio = GUI.Toggle(new Rect(optionsButton.optionsMenu.audioOptions.buttonX, optionsButton.optionsMenu.audioOptions.buttonY, optionsButton.optionsMenu.audioOptions.buttonWidth, optionsButton.optionsMenu.audioOptions.buttonHeight), optionsButton.optionsMenu.audioOptions.toggleAudio, optionsButton.optionsMenu.audioOptions.buttonStatus);
			GUI.Label(new Rect(optionsButton.optionsMenu.audioOptions.labelButtonX, optionsButton.optionsMenu.audioOptions.labelButtonY, optionsButton.optionsMenu.audioOptions.labelButtonWidth, optionsButton.optionsMenu.audioOptions.labelButtonHeight), optionsButton.optionsMenu.audioOptions.labelText);
			
			if (GUI.Button(new Rect(optionsButton.optionsMenu.graphicsUp.buttonX, optionsButton.optionsMenu.graphicsUp.buttonY, optionsButton.optionsMenu.graphicsUp.buttonWidth, optionsButton.optionsMenu.graphicsUp.buttonHeight), optionsButton.optionsMenu.graphicsUp.buttonText))
			{
				// IncreaseLevel and DecreaseLevel stop at the highest and lowest quality levels,
				// so a press at either end leaves the level unchanged; the name and saved index
				// are refreshed either way.
				QualitySettings.IncreaseLevel();
				qualityString = ":  " + QualitySettings.names[QualitySettings.GetQualityLevel()];
				PlayerPrefs.SetInt("Quality", QualitySettings.GetQualityLevel());
			}
			if (GUI.Button(new Rect(optionsButton.optionsMenu.graphicsDown.buttonX, optionsButton.optionsMenu.graphicsDown.buttonY, optionsButton.optionsMenu.graphicsDown.buttonWidth, optionsButton.optionsMenu.graphicsDown.buttonHeight), optionsButton.optionsMenu.graphicsDown.buttonText))
			{
				QualitySettings.DecreaseLevel();
				qualityString = ":  " +  QualitySettings.names[QualitySettings.GetQualityLevel()];
				PlayerPrefs.SetInt("Quality", QualitySettings.GetQualityLevel());
			}
			GUI.Label(new Rect(optionsButton.optionsMenu.graphicsDisplay.buttonX, optionsButton.optionsMenu.graphicsDisplay.buttonY, optionsButton.optionsMenu.graphicsDisplay.buttonWidth, optionsButton.optionsMenu.graphicsDisplay.buttonHeight), optionsButton.optionsMenu.graphicsDisplay.buttonText + qualityString);
			
			// Runs on every GUI pass while options are open, so a toggle change takes effect in
			// the same pass it is made, and the Audio key is rewritten each time.
			UpdateAudio();
		}
	}

	/// <summary>
	/// Keeps three things in step with toggleAudio: the toggle caption, the global
	/// AudioListener.pause flag, and the saved Audio string. The two tests are exclusive, so
	/// exactly one branch runs.
	/// </summary>
	void UpdateAudio()
	{
		if (optionsButton.optionsMenu.audioOptions.toggleAudio)
		{
			optionsButton.optionsMenu.audioOptions.buttonStatus = "ON";
			AudioListener.pause = false;
			PlayerPrefs.SetString("Audio", "ON");
		}
		if (!optionsButton.optionsMenu.audioOptions.toggleAudio)
		{
			optionsButton.optionsMenu.audioOptions.buttonStatus = "OFF";
			AudioListener.pause = true;
			PlayerPrefs.SetString("Audio", "OFF");
		}
	}
	
	/// <summary>
	/// Converts the inspector fractions into pixels against the current screen size. It runs only
	/// from Start, so a later resolution change keeps the old layout. Font sizes are screen height
	/// times a fraction, truncated: at 720 pixels high, textSizeButton 0.05 gives size 36.
	/// </summary>
	void CalculateScale()
	{
		float buttonTextSize = (Screen.height * textSizeButton);
		// These writes go into the assigned GUISkin object itself, so anything else drawing with
		// that skin sees the new sizes.
		menuSkin.button.fontSize = (int)buttonTextSize;
		float labelTextSize = (Screen.height * textSizeLabel);
		menuSkin.label.fontSize = (int)labelTextSize;
		float toggleTextSize = (Screen.height * textSizeToggle);
		menuSkin.toggle.fontSize = (int)toggleTextSize;
		
		// Each rectangle takes width and x from Screen.width and height and y from Screen.height;
		// for example, positionX 0.4 on a 1280-pixel-wide screen places the button at x 512.
		if (playButton.enable)
		{
			playButton.buttonWidth = Screen.width * playButton.width; 
			playButton.buttonHeight = Screen.height * playButton.height;
			playButton.buttonX = Screen.width * playButton.positionX;
			playButton.buttonY = Screen.height * playButton.positionY;
		}
		
		if (levelSelectButton.enable)
		{
			levelSelectButton.buttonWidth = Screen.width * levelSelectButton.width; 
			levelSelectButton.buttonHeight = Screen.height * levelSelectButton.height;
			levelSelectButton.buttonX = Screen.width * levelSelectButton.positionX;
			levelSelectButton.buttonY = Screen.height * levelSelectButton.positionY;
		}
		
		if (optionsButton.enable)
		{
			optionsButton.buttonWidth = Screen.width * optionsButton.width;
			optionsButton.buttonHeight = Screen.height * optionsButton.height;
			optionsButton.buttonX = Screen.width * optionsButton.positionX;
			optionsButton.buttonY = Screen.height * optionsButton.positionY;
		} 
		
		if (quitButton.enable)
		{
			quitButton.buttonWidth = Screen.width * quitButton.width; 
			quitButton.buttonHeight = Screen.height * quitButton.height;
			quitButton.buttonX = Screen.width * quitButton.positionX;
			quitButton.buttonY = Screen.height * quitButton.positionY;
		}
		
		// The options screen rectangles are computed only when the options button is enabled, the
		// same condition under which Start restores the saved options.
		if (optionsButton.enable)
		{
			optionsButton.optionsMenu.backButton.buttonWidth = Screen.width * optionsButton.optionsMenu.backButton.width;
			optionsButton.optionsMenu.backButton.buttonHeight = Screen.height * optionsButton.optionsMenu.backButton.height;
			optionsButton.optionsMenu.backButton.buttonX = Screen.width * optionsButton.optionsMenu.backButton.positionX;
			optionsButton.optionsMenu.backButton.buttonY = Screen.height * optionsButton.optionsMenu.backButton.positionY;
		}
		
		if (optionsButton.enable)
		{
			optionsButton.optionsMenu.audioOptions.buttonWidth = Screen.width * optionsButton.optionsMenu.audioOptions.width;
			optionsButton.optionsMenu.audioOptions.buttonHeight = Screen.height * optionsButton.optionsMenu.audioOptions.height;
			optionsButton.optionsMenu.audioOptions.buttonX = Screen.width * optionsButton.optionsMenu.audioOptions.positionX;
			optionsButton.optionsMenu.audioOptions.buttonY = Screen.height * optionsButton.optionsMenu.audioOptions.positionY;
		}
		
		if (optionsButton.enable)
		{
			optionsButton.optionsMenu.audioOptions.labelButtonWidth = Screen.width * optionsButton.optionsMenu.audioOptions.labelWidth;
			optionsButton.optionsMenu.audioOptions.labelButtonHeight = Screen.height * optionsButton.optionsMenu.audioOptions.labelHeight;
			optionsButton.optionsMenu.audioOptions.labelButtonX = Screen.width * optionsButton.optionsMenu.audioOptions.labelPositionX;
			optionsButton.optionsMenu.audioOptions.labelButtonY = Screen.height * optionsButton.optionsMenu.audioOptions.labelPositionY;
		}
		
		if (optionsButton.enable)
		{
			optionsButton.optionsMenu.graphicsUp.buttonWidth = Screen.width * optionsButton.optionsMenu.graphicsUp.width;
			optionsButton.optionsMenu.graphicsUp.buttonHeight = Screen.height * optionsButton.optionsMenu.graphicsUp.height;
			optionsButton.optionsMenu.graphicsUp.buttonX = Screen.width * optionsButton.optionsMenu.graphicsUp.positionX;
			optionsButton.optionsMenu.graphicsUp.buttonY = Screen.height * optionsButton.optionsMenu.graphicsUp.positionY;
		}
		
		if (optionsButton.enable)
		{
			optionsButton.optionsMenu.graphicsDown.buttonWidth = Screen.width * optionsButton.optionsMenu.graphicsDown.width;
			optionsButton.optionsMenu.graphicsDown.buttonHeight = Screen.height * optionsButton.optionsMenu.graphicsDown.height;
			optionsButton.optionsMenu.graphicsDown.buttonX = Screen.width * optionsButton.optionsMenu.graphicsDown.positionX;
			optionsButton.optionsMenu.graphicsDown.buttonY = Screen.height * optionsButton.optionsMenu.graphicsDown.positionY;
		}
		
		if (optionsButton.enable)
		{
			optionsButton.optionsMenu.graphicsDisplay.buttonWidth = Screen.width * optionsButton.optionsMenu.graphicsDisplay.width;
			optionsButton.optionsMenu.graphicsDisplay.buttonHeight = Screen.height * optionsButton.optionsMenu.graphicsDisplay.height;
			optionsButton.optionsMenu.graphicsDisplay.buttonX = Screen.width * optionsButton.optionsMenu.graphicsDisplay.positionX;
			optionsButton.optionsMenu.graphicsDisplay.buttonY = Screen.height * optionsButton.optionsMenu.graphicsDisplay.positionY;
		}
	}
}
