using UnityEngine;


/// <summary>
/// Inspector values are fractions of the screen; the hidden fields hold the pixel values computed
/// in CalculateScale.
/// </summary>
[System.Serializable]
public class ExperieneceBox				//our serializable object
{
	[Range(0f,1f)]
	public float positionX;				// the location of the experience bar on the x-axis
	[Range(0f,1f)]
	public float positionY;				// the location of the experience bar on the y-axis
	[Range(0f,1f)]
	public float width;					// the width of the bar
	[Range(0f,1f)]
	public float height;				// the height of the bar
	[HideInInspector]
	public float boxX;					// sets the box location to the slider values above
	[HideInInspector]
	public float boxY;					// sets the box location to the slider values above
	[HideInInspector]
	public float boxWidth;				// sets the width to the slider values above
	[HideInInspector]
	public float boxHeight;				// sets the height to the slider values above
}

[ExecuteInEditMode]
public class STK_LevelingSystem : MonoBehaviour
{
	public ExperieneceBox experienceBox;
	
	/// <summary>
	/// Stored under PlayerPrefs "exp" and "level"; a missing key reads as 0, so a new player starts
	/// at level 0 with 0 exp.
	/// </summary>
	float exp;
	/// <summary>
	/// Kept as a float to match PlayerPrefs.SetFloat/GetFloat; the equality tests below rely on it
	/// holding exact whole numbers.
	/// </summary>
	float level;
	float requiredExp;
	
	/// <summary>
	/// Entry k is the total exp needed to leave level k, so values should rise with the index. Up
	/// to 30 entries are used.
	/// </summary>
	public int[] characterLevelSystem;
	public GUISkin experienceSkin;
	public Transform expPlusGuiPrefab;
	
	[Range(0f,1f)]
	public float GUIText_X;				// the x location for the text that floats above a characters head after collection
	[Range(0f,1f)]
	public float GUIText_Y;				// the y location for the text that floats above a characters head after collection
	[Range(0f,1f)]
	public float textScaleSlider;		// lets us fit the text to our experience bar
	
		
	
	void Start()
	{
		CalculateScale();
		
		exp = PlayerPrefs.GetFloat("exp");
		level = PlayerPrefs.GetFloat("level");		
	}
	
	/// <summary>
	/// The checks run in rising order in one frame, so a large exp total can climb several levels
	/// at once. Example: thresholds {10, 25}, exp 30 at level 0 reaches level 2 in a single Update.
	/// </summary>
	void Update () 																// below is a level checker for up to 30 levels
	{
		#region level checker
		
		// Only this first check tests exp>=0; the rest rely on level alone. requiredExp is set
		// even when no level-up happens, so the bar shows the next target.
		if(level==0 && exp>=0 && characterLevelSystem.Length>0)
		{
			requiredExp = characterLevelSystem[0];
			if(exp >= characterLevelSystem[0])
			{
				level=1;
				PlayerPrefs.SetFloat("level",level);
				
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==1 && characterLevelSystem.Length>=2)
		{
			requiredExp = characterLevelSystem[1];
			if(exp >= characterLevelSystem[1])
			{
				level=2;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==2 && characterLevelSystem.Length>=3)
		{
			requiredExp = characterLevelSystem[2];
			if(exp >= characterLevelSystem[2])
			{
				level=3;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
			
		if(level==3 && characterLevelSystem.Length>=4)
		{	
			requiredExp = characterLevelSystem[3];	
			if(exp >= characterLevelSystem[3])
			{
				level=4;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==4 && characterLevelSystem.Length>=5)
		{
			requiredExp = characterLevelSystem[4];
			if(exp >= characterLevelSystem[4])
			{
				level=5;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==5 && characterLevelSystem.Length>=6)
		{
			requiredExp = characterLevelSystem[5];
			if(exp >= characterLevelSystem[5])
			{
				level=6;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==6 && characterLevelSystem.Length>=7)
		{
			requiredExp = characterLevelSystem[6];
			if(exp >= characterLevelSystem[6])
			{
				level=7;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==7 && characterLevelSystem.Length>=8)
		{
			requiredExp = characterLevelSystem[7];
			if(exp >= characterLevelSystem[7])
			{
				level=8;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==8 && characterLevelSystem.Length>=9)
		{
			requiredExp = characterLevelSystem[8];
			if(exp >= characterLevelSystem[8])
			{
				level=9;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==9 && characterLevelSystem.Length>=10)
		{
			requiredExp = characterLevelSystem[9];
			if(exp >= characterLevelSystem[9])
			{
				level=10;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==10 && characterLevelSystem.Length>=11)
		{
			requiredExp = characterLevelSystem[10];
			if(exp >= characterLevelSystem[10])
			{
				level=11;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==11 && characterLevelSystem.Length>=12)
		{
			requiredExp = characterLevelSystem[11];
			if(exp >= characterLevelSystem[11])
			{
				level=12;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==12 && characterLevelSystem.Length>=13)
		{
			requiredExp = characterLevelSystem[12];
			if(exp >= characterLevelSystem[12])
			{
				level=13;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==13 && characterLevelSystem.Length>=14)
		{
			requiredExp = characterLevelSystem[13];
			if(exp >= characterLevelSystem[13])
			{
				level=14;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==14 && characterLevelSystem.Length>=15)
		{
			requiredExp = characterLevelSystem[14];
			if(exp >= characterLevelSystem[14])
			{
				level=15;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==15 && characterLevelSystem.Length>=16)
		{
			requiredExp = characterLevelSystem[15];
			if(exp >= characterLevelSystem[15])
			{
				level=16;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==16 && characterLevelSystem.Length>=17)
		{
			requiredExp = characterLevelSystem[16];
			if(exp >= characterLevelSystem[16])
			{
				level=17;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==17 && characterLevelSystem.Length>=18)
		{
			requiredExp = characterLevelSystem[17];
			if(exp >= characterLevelSystem[17])
			{
				level=18;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==18 && characterLevelSystem.Length>=19)
		{
			requiredExp = characterLevelSystem[18];
			if(exp >= characterLevelSystem[18])
			{
				level=19;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==19 && characterLevelSystem.Length>=20)
		{
			requiredExp = characterLevelSystem[19];
			if(exp >= characterLevelSystem[19])
			{
				level=20;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==20 && characterLevelSystem.Length>=21)
		{
			requiredExp = characterLevelSystem[20];
			if(exp >= characterLevelSystem[20])
			{
				level=21;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==21 && characterLevelSystem.Length>=22)
		{
			requiredExp = characterLevelSystem[21];
			if(exp >= characterLevelSystem[21])
			{
				level=22;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==22 && characterLevelSystem.Length>=23)
		{
			requiredExp = characterLevelSystem[22];
			if(exp >= characterLevelSystem[22])
			{
				level=23;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==23 && characterLevelSystem.Length>=24)
		{
			requiredExp = characterLevelSystem[23];
			if(exp >= characterLevelSystem[23])
			{
				level=24;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==24 && characterLevelSystem.Length>=25)
		{
			requiredExp = characterLevelSystem[24];
			if(exp >= characterLevelSystem[24])
			{
				level=25;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==25 && characterLevelSystem.Length>=26)
		{
			requiredExp = characterLevelSystem[25];
			if(exp >= characterLevelSystem[25])
			{
				level=26;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==26 && characterLevelSystem.Length>=27)
		{
			requiredExp = characterLevelSystem[26];
			if(exp >= characterLevelSystem[26])
			{
				level=27;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==27 && characterLevelSystem.Length>=28)
		{
			requiredExp = characterLevelSystem[27];
			if(exp >= characterLevelSystem[27])
			{
				level=28;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==28 && characterLevelSystem.Length>=29)
		{
			requiredExp = characterLevelSystem[28];
			if(exp >= characterLevelSystem[28])
			{
				level=29;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		if(level==29 && characterLevelSystem.Length>=30)
		{
			requiredExp = characterLevelSystem[29];
			if(exp >= characterLevelSystem[29])
			{
				level=30;
				PlayerPrefs.SetFloat("level",level);
				Debug.Log("PlayerPrefs:\t\tlevel = "+level);
			}
		}
		
		// At level 30 the array must hold 30 entries, otherwise indexing [29] throws every frame.
		if(level==30)
		{
			requiredExp = characterLevelSystem[29];
		}
		#endregion
	}
	
	/// <summary>
	/// Added exp is only accepted while below the current target, so one call can overshoot
	/// requiredExp, and nothing is added once exp reaches it until Update raises the level and
	/// target.
	/// </summary>
	void ApplyExp(float experience)															// we will use this method to apply our exp from collection points
	{
		if(exp<requiredExp)																	// only adds experience while below the required exp
		{
			exp+=experience;																// increases our experience value
			
			PlayerPrefs.SetFloat("exp",exp);												//saves our new experience value
			Debug.Log("PlayerPrefs:\t\texp + "+experience);									// dubug for console
			Debug.Log("PlayerPrefs:\t\texp = "+exp);										// debug for console
			
			SpawnPts(experience,GUIText_X,GUIText_Y);										// spawning our XP that flies above a characters head
		}
	}
	
	/// <summary>
	/// The values are viewport coordinates from 0 to 1, which is what the GUIText on the prefab
	/// uses for placement.
	/// </summary>
	void SpawnPts(float points, float x, float y)											// spawning our XP that flies above a characters head 
	{
		x = Mathf.Clamp(x,0.05f,0.95f);														// clamped so it always appears in a visible location on screen
		y = Mathf.Clamp(y,0.05f,0.9f);														// clamped so it always appears in a visible location on screen
		Transform ptsPrefab = Instantiate(expPlusGuiPrefab, new Vector3(x,y,0), Quaternion.identity) as Transform;		//instantiating/spawning our prefab
		// The prefab must carry a GUIText component, otherwise this access fails.
		ptsPrefab.guiText.text = points.ToString();											// showing the points in our prefab's text
	}
	
	void OnGUI()
	{
		GUI.skin = experienceSkin;																					// set our GUI in the scene to this gui skin
		// F0 rounds to whole numbers for display only; the stored values keep their fractions.
		GUI.Box(new Rect(experienceBox.boxX,experienceBox.boxY, experienceBox.boxWidth, experienceBox.boxHeight), 	// the text displays level/xp progress
		"Level "+level.ToString("F0")+"      XP "+exp.ToString("F0")+"/"+requiredExp.ToString("F0"));				// our text inside of it
	}
	/// <summary>
	/// Runs only from Start, so pixel sizes follow the screen size at that time; editing the skin's
	/// font size changes the shared asset.
	/// </summary>
	void CalculateScale()																							// scaling for different screen sizes
	{																												// uses the slider values from the inspector
		float myTextHeight_Scale = Screen.height*textScaleSlider;													// scaling for different screen sizes
		experienceSkin.box.fontSize = ((int)(myTextHeight_Scale));													// scaling for different screen sizes
		
		experienceBox.boxWidth = Screen.width*experienceBox.width;													// scaling for different screen sizes
		experienceBox.boxHeight = Screen.height*experienceBox.height;												// scaling for different screen sizes
		experienceBox.boxX = Screen.width*experienceBox.positionX;													// scaling for different screen sizes
		experienceBox.boxY = Screen.height*experienceBox.positionY;													// scaling for different screen sizes
	}
}
