/*
 * Keeps the player's gold in PlayerPrefs under "gold", loading it in Start and saving it on every
 * change, and draws it in a GUI box sized from 0-to-1 sliders. Other objects change it by sending
 * GoldPickUp or GoldDrop; pickups also spawn a floating text showing the amount.
 */
using UnityEngine;

[ExecuteInEditMode]
public class STK_Inventory : MonoBehaviour {
	
	public int gold;
	
	public GUISkin goldSkin; 
	
	//test mode
	public bool testMode;
	
//GUI BOX options
		
	private float goldPosX;
	private float goldPosY;
	private float goldBoxWidth;
	private float goldBoxHeight;
	
	//GUI Box Scaling
	[Range (0.0f, 1.0f)]
	public float textScaleSlider;
	
	[Range (0.0f, 1.0f)]
	public float goldPosXslider;
	
	[Range (0.0f, 1.0f)]
	public float goldPosYslider;
	
	[Range (0.0f, 1.0f)]
	public float goldBoxWidthSlider;
	[Range (0.0f, 1.0f)]
	public float goldBoxHeightSlider;
	
	//GUI Text Visual Loot
	
	public Transform spawnGUIText;
	
	[Range (0.0f, 1.0f)]
	public float GUIText_X;
	[Range (0.0f, 1.0f)]
	public float GUIText_Y;
	
	
	void  Start ()
	{
	
	//calulate gold skin info
	CalculateScale ();
	
	gold = PlayerPrefs.GetInt ("gold");
	}
	
	void  Update ()
	{
	}
	
	void  GoldPickUp (int goldPickUpAmount)
	{
	gold += goldPickUpAmount;
	PlayerPrefs.SetInt ("gold", gold);
		//Only on pickup
		SpawnPts (goldPickUpAmount, GUIText_X, GUIText_Y);
	}
	
	void  GoldDrop (int goldDropAmount)
	{
	gold -= goldDropAmount;
		// Gold never goes below zero: 3 gold minus a drop of 5 leaves 0.
		if (gold <= 0)
		{
		gold = 0;
		}
	PlayerPrefs.SetInt ("gold", gold);
	}
	void SpawnPts(float points, float x, float y)
	{
		//spawn a gui text obj
		//bound 0.05f - 0.95f for 5% - 95%
		x = Mathf.Clamp (x, 0.05f, 0.95f);
		//Visually seems to be offset by 10%
		y = Mathf.Clamp (y, 0.05f, 0.90f);
		
		// The clamped x and y place the spawned text; GUIText_X of 1 becomes 0.95 and GUIText_Y of
		// 1 becomes 0.9.
		Transform lootPts =(Transform)Instantiate (spawnGUIText,new Vector3 (x, y , 0), Quaternion.identity);
		lootPts.guiText.text = points.ToString ();
	}
	
	void OnGUI ()
	{
		GUI.skin = goldSkin;
		
		GUI.Box (new Rect (goldPosX, goldPosY, goldBoxWidth, goldBoxHeight), "Gold " + gold.ToString ());

	}

	/// <summary>
	/// Runs only from Start, so later screen resizes keep the old sizes; goldBoxWidthSlider 0.2 on
	/// a 1920-wide screen gives 384 pixels.
	/// </summary>
	void CalculateScale()
	{
	float textScale = (Screen.height * textScaleSlider);
	goldSkin.label.fontSize = (int)textScale;
	goldBoxWidth = (Screen.width * goldBoxWidthSlider);
	goldBoxHeight = (Screen.height * goldBoxHeightSlider);
	goldPosX = (Screen.width * goldPosXslider);
	goldPosY = (Screen.height * goldPosYslider);
	}
	
}
