/*
 * Sets the GUIText font size to textScaleSlider times screen height, e.g. 0.05 at 1080 pixels
 * gives 54; testMode recomputes it every frame, editor included.
 */
using UnityEngine;

[ExecuteInEditMode]
public class STK_GUITextScaler : MonoBehaviour {
	
	[Range (0.0f, 1.0f)]
	public float textScaleSlider;
	
	//test mode
	public bool testMode;
	
	void Awake ()
	{
		float textScale = (Screen.height * textScaleSlider);
		gameObject.guiText.fontSize = (int)textScale;		
	}
	
	void  Update ()
	{
		if(testMode)
		{
		float textScale = (Screen.height * textScaleSlider);
		gameObject.guiText.fontSize = (int)textScale;
		}
	}
}
