using UnityEngine;

 /// <summary>
 /// Edit mode runs Start and OnGUI outside play as well, so the saved audio and quality preferences
 /// are applied and written back in the editor too.
 /// </summary>
 [ExecuteInEditMode()]
 public class STK_PauseMenu : MonoBehaviour {

 	//gui buttons
	public PauseButton pauseButton;
	public OptionsButtonP optionsButton;
	public RestartButton restartButton;
	public MainMenuButton mainMenuButton;
	public QuitButtonP quitButton;

	//misc obj
	public GUITexture pauseGUI;
	public GUISkin menuSkin;
	public bool pause;

	//text size slider values
	[Range(0f, 1f)]
	public float textSizeButton;

	[Range(0f, 1f)]
	public float textSizeToggle;

	[Range(0f, 1f)]
	public float textSizeLabel; 

	//logic variables
	private bool loading;
	private string qualityString; 

 	/// <summary>
 	/// Layout is computed only here from the current screen size, so a resolution change after
 	/// Start leaves every rect at its old pixel values.
 	/// </summary>
 	void Start () {

 	CalculateScale();

 	if(optionsButton.enable){
 		// A missing "Audio" key reads as "ON"; a stored value other than "ON" or "OFF" leaves the
 		// toggle as set in the inspector.
 		if(PlayerPrefs.GetString("Audio", "ON") == "OFF"){
			optionsButton.optionsMenu.audioOptions.toggleAudio = false; 
		}

		if(PlayerPrefs.GetString("Audio", "ON") == "ON"){
			optionsButton.optionsMenu.audioOptions.toggleAudio = true; 
		}

		// GetInt returns 0 when no quality was ever saved, so the first run applies quality level
		// 0.
		int savedQualityLevel = PlayerPrefs.GetInt("Quality");
		QualitySettings.SetQualityLevel(savedQualityLevel, true);
		qualityString = ":  " + QualitySettings.names[QualitySettings.GetQualityLevel()];
		// UpdateAudio applies the loaded toggle to AudioListener.pause and writes the preference
		// back.
		UpdateAudio();
 	}

 	// Time.timeScale carries over between scene loads, so a scene loaded while paused would
 	// otherwise start frozen.
 	Time.timeScale = 1f;

 }//end start

 void Update () {

 	//pause the game using the ESC key
	if (pauseButton.pauseOnESC_Key){
		if (Input.GetKeyDown(KeyCode.Escape)) { 
			if (pause) { 
			 	ResumeGame(); 
		   	}else{
				PauseGame();
			}//end else
		}//end if
	}//end if

 }//end update

 /// <summary>
 /// OnGUI runs several times per frame, once per GUI event; GUI.Button only returns true on the
 /// click event, so each action fires once per click.
 /// </summary>
 void OnGUI () {

 	GUI.skin = menuSkin;

 	//pause button
	if (!optionsButton.optionsMenu.showOptions){
	 	if(pauseButton.enable){
	 		if(GUI.Button(new Rect(pauseButton.buttonX, pauseButton.buttonY, pauseButton.buttonWidth, pauseButton.buttonHeight), pauseButton.buttonText)){ 
				if (pause) { 
					ResumeGame(); 
				}else{
					PauseGame();
				} 
	 		}//end if 
	 	}//end if
	}//end if

	// showOptions splits the paused screen in two: the main pause buttons and the options panel
	// never draw together.
	if(pause && !optionsButton.optionsMenu.showOptions){

		//restart button
		if(restartButton.enable){
	 		if(GUI.Button(new Rect(restartButton.buttonX, restartButton.buttonY, restartButton.buttonWidth, restartButton.buttonHeight), restartButton.buttonText)){ 
				// Reset before reloading because timeScale survives the load and would keep the
				// new scene frozen.
				Time.timeScale = 1f;
				Application.LoadLevel(Application.loadedLevel);
	 		}//end if	
	 	}//end if

		//options button
	 	if(optionsButton.enable){
	 		if(GUI.Button(new Rect(optionsButton.buttonX, optionsButton.buttonY, optionsButton.buttonWidth, optionsButton.buttonHeight), optionsButton.buttonText)){ 
				optionsButton.optionsMenu.showOptions = true;
	 		}//end if	
	 	}//end if

		//main menu button
		if(mainMenuButton.enable){
	 		if(GUI.Button(new Rect(mainMenuButton.buttonX, mainMenuButton.buttonY, mainMenuButton.buttonWidth, mainMenuButton.buttonHeight), mainMenuButton.buttonText)){ 
				Time.timeScale = 1f;
				Application.LoadLevel(mainMenuButton.levelName); 
	 		}//end if	
	 	}//end if

	 	//quit button
		if(quitButton.enable){
	 		if(GUI.Button(new Rect(quitButton.buttonX, quitButton.buttonY, quitButton.buttonWidth, quitButton.buttonHeight), quitButton.buttonText)){ 
				// Application.Quit has no effect in the editor.
				Application.Quit();
	 		}//end if	 
	 	}//end if
	 }//end if


	 //options menu
	 if(pause && optionsButton.optionsMenu.showOptions){

	 	//back button
	 	if (GUI.Button(new Rect(optionsButton.optionsMenu.backButton.buttonX, optionsButton.optionsMenu.backButton.buttonY, optionsButton.optionsMenu.backButton.buttonWidth, optionsButton.optionsMenu.backButton.buttonHeight), optionsButton.optionsMenu.backButton.buttonText)){ 
			optionsButton.optionsMenu.showOptions = false;			
	 	}//end if

		//toggle for audio
		optionsButton.optionsMenu.audioOptions.toggleAudio = GUI.Toggle(new Rect(optionsButton.optionsMenu.audioOptions.buttonX, optionsButton.optionsMenu.audioOptions.buttonY, optionsButton.optionsMenu.audioOptions.buttonWidth, optionsButton.optionsMenu.audioOptions.buttonHeight), optionsButton.optionsMenu.audioOptions.toggleAudio, optionsButton.optionsMenu.audioOptions.buttonStatus); 

		//label for toggle
		GUI.Label(new Rect(optionsButton.optionsMenu.audioOptions.labelButtonX, optionsButton.optionsMenu.audioOptions.labelButtonY, optionsButton.optionsMenu.audioOptions.labelButtonWidth, optionsButton.optionsMenu.audioOptions.labelButtonHeight), optionsButton.optionsMenu.audioOptions.labelText);

		//graphics up button
	 	if (GUI.Button(new Rect(optionsButton.optionsMenu.graphicsUp.buttonX, optionsButton.optionsMenu.graphicsUp.buttonY, optionsButton.optionsMenu.graphicsUp.buttonWidth, optionsButton.optionsMenu.graphicsUp.buttonHeight), optionsButton.optionsMenu.graphicsUp.buttonText)){							 	
	 			// IncreaseLevel stops at the highest level, so the saved index never exceeds the
	 			// configured quality names.
	 			QualitySettings.IncreaseLevel(); //increase index
				qualityString = ":  " + QualitySettings.names[QualitySettings.GetQualityLevel()];
				// Saved so Start restores this level next session.
				PlayerPrefs.SetInt("Quality", QualitySettings.GetQualityLevel());
	 	}//end if
 	
	 	//graphics down button
	 	if (GUI.Button(new Rect(optionsButton.optionsMenu.graphicsDown.buttonX, optionsButton.optionsMenu.graphicsDown.buttonY, optionsButton.optionsMenu.graphicsDown.buttonWidth, optionsButton.optionsMenu.graphicsDown.buttonHeight), optionsButton.optionsMenu.graphicsDown.buttonText)){							 	
	 			QualitySettings.DecreaseLevel(); //decrease index
 				qualityString = ":  " + QualitySettings.names[QualitySettings.GetQualityLevel()];
 				PlayerPrefs.SetInt("Quality", QualitySettings.GetQualityLevel());
	 	}//end if

	 	//label for graphics options
		GUI.Label(new Rect(optionsButton.optionsMenu.graphicsDisplay.buttonX, optionsButton.optionsMenu.graphicsDisplay.buttonY, optionsButton.optionsMenu.graphicsDisplay.buttonWidth, optionsButton.optionsMenu.graphicsDisplay.buttonHeight), optionsButton.optionsMenu.graphicsDisplay.buttonText + qualityString);

	 	// Called on every GUI pass while options are open, so a toggle change takes effect at
	 	// once; it also rewrites the preference each pass.
	 	UpdateAudio();

	 }//end if

 }//end ongui


 /// <summary>
 /// At timeScale 0 OnGUI and Update still run, so ESC and the menu buttons keep working while
 /// deltaTime-driven motion stops.
 /// </summary>
 void PauseGame () {
 		//set bool
 		pause = true;

 		//stop time
 		Time.timeScale = 0f; 
 		
 		//enable pause gui texture
		pauseGUI.enabled = true;

		//pause audio
		PauseAllAudio();

 }//end pause

 void ResumeGame () {

 		//set bool
		pause = false;

		//start time
		Time.timeScale = 1f;

		//disable pause gui texture
		pauseGUI.enabled = false;

		//close the options menu
		optionsButton.optionsMenu.showOptions = false;

		//resume audio
		ResumeAllAudio();

 }//end resume
 
 /// <summary>
 /// FindObjectsOfType only returns active objects, so sources enabled or created after this call
 /// are not paused.
 /// </summary>
 void PauseAllAudio () {
	AudioSource[] allAudio = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
	for (int i = 0; i < allAudio.Length; i++) {
		allAudio[i].Pause();
	}
 }//end pause

 /// <summary>
 /// UnPause continues only the sources that the pause stopped, from where they stopped.
 /// </summary>
 void ResumeAllAudio () {
	AudioSource[] allAudio = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
	for (int i = 0; i < allAudio.Length; i++) {
		allAudio[i].UnPause();
	}
 }//end resume 

 /// <summary>
 /// AudioListener.pause mutes everything globally, separately from the per-source pause used by the
 /// pause menu.
 /// </summary>
 void UpdateAudio () {
	
	//is audio toggle enabled?
	if (optionsButton.optionsMenu.audioOptions.toggleAudio){
		optionsButton.optionsMenu.audioOptions.buttonStatus = "ON";

		//resume
		AudioListener.pause = false;
		PlayerPrefs.SetString("Audio", "ON");

		//if game is paused, pause all audio
		if(pause){
			PauseAllAudio();
		}
	}//end if

	if (!optionsButton.optionsMenu.audioOptions.toggleAudio){
		optionsButton.optionsMenu.audioOptions.buttonStatus = "OFF";

		//pause
		AudioListener.pause = true;
		PlayerPrefs.SetString("Audio", "OFF");
	}//end if

}//end update audio

 /// <summary>
 /// Every size and position is a fraction of the screen: positionX 0.25 on a 1920-wide screen gives
 /// x 480; textSizeButton 0.05 at 1080 high gives font size 54.
 /// </summary>
 void CalculateScale () {

 	//text scale sliders (calculate scale values)
	float buttonTextSize = Screen.height * textSizeButton; //scale based on height
	// The cast truncates: 0.05 at 1050 high is 52.5, so the font size is 52.
	menuSkin.button.fontSize = (int)buttonTextSize; //convert to int and set

	float labelTextSize = Screen.height * textSizeLabel; //scale based on height
	menuSkin.label.fontSize = (int)labelTextSize; //convert to int and set	

	float toggleTextSize = Screen.height * textSizeToggle; //scale based on height
	menuSkin.toggle.fontSize = (int)toggleTextSize; //convert to int and set	

	//pause button
 	if(pauseButton.enable){
		// A disabled button keeps whatever rect it had; OnGUI does not draw it.
		pauseButton.buttonX = Screen.width * pauseButton.positionX;
 		pauseButton.buttonY = Screen.height * pauseButton.positionY;
 		pauseButton.buttonWidth = Screen.width * pauseButton.width;
 		pauseButton.buttonHeight = Screen.height * pauseButton.height;
 	}//end if

	//restart button
 	if(restartButton.enable){
		restartButton.buttonX = Screen.width * restartButton.positionX;
 		restartButton.buttonY = Screen.height * restartButton.positionY;
 		restartButton.buttonWidth = Screen.width * restartButton.width;
 		restartButton.buttonHeight = Screen.height * restartButton.height;
 	}//end if

	//options button
 	if(optionsButton.enable){
 		optionsButton.buttonX = Screen.width * optionsButton.positionX;
 		optionsButton.buttonY = Screen.height * optionsButton.positionY;
 		optionsButton.buttonWidth = Screen.width * optionsButton.width;
 		optionsButton.buttonHeight = Screen.height * optionsButton.height;
 	}//end if

	//main menu button
 	if(mainMenuButton.enable){
 		mainMenuButton.buttonX = Screen.width * mainMenuButton.positionX;
 		mainMenuButton.buttonY = Screen.height * mainMenuButton.positionY;
 		mainMenuButton.buttonWidth = Screen.width * mainMenuButton.width;
 		mainMenuButton.buttonHeight = Screen.height * mainMenuButton.height;
 	}//end if

	//quit button
 	if(quitButton.enable){
 		quitButton.buttonX = Screen.width * quitButton.positionX;
 		quitButton.buttonY = Screen.height * quitButton.positionY;
 		quitButton.buttonWidth = Screen.width * quitButton.width;
 		quitButton.buttonHeight = Screen.height * quitButton.height;
 	}//end if

 	//options menu
	 if(optionsButton.enable){

	 	optionsButton.optionsMenu.backButton.buttonWidth = Screen.width * optionsButton.optionsMenu.backButton.width;
	 	optionsButton.optionsMenu.backButton.buttonHeight = Screen.height * optionsButton.optionsMenu.backButton.height;
	 	optionsButton.optionsMenu.backButton.buttonX = Screen.width * optionsButton.optionsMenu.backButton.positionX;
	 	optionsButton.optionsMenu.backButton.buttonY = Screen.height * optionsButton.optionsMenu.backButton.positionY;
	
	}//end if

	 //options menu
 	if(optionsButton.enable){
 		optionsButton.optionsMenu.audioOptions.buttonWidth = Screen.width * optionsButton.optionsMenu.audioOptions.width;
 		optionsButton.optionsMenu.audioOptions.buttonHeight = Screen.height * optionsButton.optionsMenu.audioOptions.height;
 		optionsButton.optionsMenu.audioOptions.buttonX = Screen.width * optionsButton.optionsMenu.audioOptions.positionX;
 		optionsButton.optionsMenu.audioOptions.buttonY = Screen.height * optionsButton.optionsMenu.audioOptions.positionY;
 	}//end if

	//options menu
if(optionsButton.enable){
		optionsButton.optionsMenu.audioOptions.labelButtonWidth = Screen.width * optionsButton.optionsMenu.audioOptions.labelWidth;
		optionsButton.optionsMenu.audioOptions.labelButtonHeight = Screen.height * optionsButton.optionsMenu.audioOptions.labelHeight;
		optionsButton.optionsMenu.audioOptions.labelButtonX = Screen.width * optionsButton.optionsMenu.audioOptions.labelPositionX;
		optionsButton.optionsMenu.audioOptions.labelButtonY = Screen.height * optionsButton.optionsMenu.audioOptions.labelPositionY;
	}//end if

		 //options menu
	 if(optionsButton.enable){
	 		optionsButton.optionsMenu.graphicsUp.buttonWidth = Screen.width * optionsButton.optionsMenu.graphicsUp.width;
	 		optionsButton.optionsMenu.graphicsUp.buttonHeight = Screen.height * optionsButton.optionsMenu.graphicsUp.height;
	 		optionsButton.optionsMenu.graphicsUp.buttonX = Screen.width * optionsButton.optionsMenu.graphicsUp.positionX;
	 		optionsButton.optionsMenu.graphicsUp.buttonY = Screen.height * optionsButton.optionsMenu.graphicsUp.positionY;
	 }//end if

	 	 //options menu
	 if(optionsButton.enable){
	 		optionsButton.optionsMenu.graphicsDown.buttonWidth = Screen.width * optionsButton.optionsMenu.graphicsDown.width;
	 		optionsButton.optionsMenu.graphicsDown.buttonHeight = Screen.height * optionsButton.optionsMenu.graphicsDown.height;
	 		optionsButton.optionsMenu.graphicsDown.buttonX = Screen.width * optionsButton.optionsMenu.graphicsDown.positionX;
	 		optionsButton.optionsMenu.graphicsDown.buttonY = Screen.height * optionsButton.optionsMenu.graphicsDown.positionY;
	 }//end if

	 	 //options menu
	 if(optionsButton.enable){
	 		optionsButton.optionsMenu.graphicsDisplay.buttonWidth = Screen.width * optionsButton.optionsMenu.graphicsDisplay.width;
	 		optionsButton.optionsMenu.graphicsDisplay.buttonHeight = Screen.height * optionsButton.optionsMenu.graphicsDisplay.height;
	 		optionsButton.optionsMenu.graphicsDisplay.buttonX = Screen.width * optionsButton.optionsMenu.graphicsDisplay.positionX;
	 		optionsButton.optionsMenu.graphicsDisplay.buttonY = Screen.height * optionsButton.optionsMenu.graphicsDisplay.positionY;
	 }//end if
 }//end calculate scale


 }//end class
