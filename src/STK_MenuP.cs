/*
 * Declares the serializable settings for a pause menu's buttons, so Unity can show and save them
 * in the Inspector of whatever component holds them. Each button class pairs an enable flag and a
 * label with four values that the Inspector limits to 0–1, plus four hidden values that nothing
 * here reads or writes. OptionsButtonP links its button to an OptionsMenuP, which groups the
 * option sub-settings behind a showOptions flag. These types hold data only and have no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class PauseButton
{
	/// <summary>
	/// PauseButton is the only class with this flag.
	/// </summary>
	public bool pauseOnESC_Key;
	public bool enable = true;
	public string buttonText;
	/// <summary>
	/// Range limits only the Inspector slider to 0–1; values assigned from code are not clamped.
	/// </summary>
	[Range(0,1)]public float positionX;
	[Range(0,1)]public float positionY;
	[Range(0,1)]public float width; 
	[Range(0,1)]public float height; 
	/// <summary>
	/// These are hidden from the Inspector but still serialized, because the fields are public.
	/// </summary>
	[HideInInspector] public float buttonX;
	[HideInInspector] public float buttonY;
	[HideInInspector] public float buttonWidth;
	[HideInInspector] public float buttonHeight;
}

[System.Serializable]
public class RestartButton
{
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

[System.Serializable]
public class MainMenuButton
{
	public bool enable = true;
	/// <summary>
	/// MainMenuButton is the only class that stores a level name besides its label.
	/// </summary>
	public string levelName;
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
public class OptionsButtonP
{
	public bool enable = true;
	public OptionsMenuP optionsMenu;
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
public class OptionsMenuP
{
	public bool showOptions;
	public GraphicsDisplay graphicsDisplay;
	public GraphicsUp graphicsUp;
	public GraphicsDown graphicsDown;
	public AudioOptions audioOptions;
	public BackButton backButton;	
}

[System.Serializable]
public class QuitButtonP
{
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
