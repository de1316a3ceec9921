using UnityEngine;

 [ExecuteInEditMode()]
 public class STK_Timer : MonoBehaviour {

 	//gui skins 
  	public GUISkin gameTimeSkin;

  	//time variables
	private float gameTime;
	private bool stopTimer;
	private string timeString;
	private float timePosX;
	private float timePosY;
	private float timeBoxWidth;
	private float timeBoxHeight;

	[Range (0, 6)]
	public int decimalValues;

	//text size slider values
	[Range(0f, 1f)]
	public float textSize;

	//position & size sliders
	[Range (0, 1)]
	public float positionX;

	[Range (0, 1)]
	public float positionY;

	[Range (0, 1)]
	public float width;

	[Range (0, 1)]
	public float height;

	//prefix
	public string timePrefix;

   // Use this for initialization
     void Start () {
 
 		gameTime = 0;
 		stopTimer = false;

		//calculate scale
 		CalculateScale();
 
	 }//end start
 	
   // Update is called once per frame
     void Update () {
 
 	 	//check if the timer is running or not
     	if (!stopTimer){

     		//start timer
     		gameTime += 1 * Time.deltaTime;

			//convert to string with the set number of decimals
    		timeString = timePrefix + gameTime.ToString("F" + decimalValues);         

    	 }//end if
 
     }//end update

     void OnGUI () {

     	GUI.skin = gameTimeSkin;

    	//game timer
     	GUI.Box(new Rect(timePosX, timePosY, timeBoxWidth, timeBoxHeight), timeString);

     }//end gui

     /// <summary>
     /// Computed once from the screen size at Start, as fractions of width and height; textSize
     /// 0.04 at 1080 high gives font size 43.
     /// </summary>
     void CalculateScale () {

 	//text scale sliders (calculate scale values)
	float boxTextSize = Screen.height * textSize; //scale based on height

	gameTimeSkin.box.fontSize = (int)boxTextSize; //convert to int and set

	timeBoxWidth = Screen.width * width;
	timeBoxHeight = Screen.height * height;
	timePosX = Screen.width * positionX;
	timePosY = Screen.height * positionY;

 }//end scale calculation
 
 }//end class
