/*
 * Fades a full-screen texture from transparent to opaque over fadeSpeedIn seconds from Start,
 * drawn above other GUI by its low depth, and can show a Retry button that reloads the current
 * level.
 */
using UnityEngine;

public class STK_FadeTextureIn : MonoBehaviour {
  
 public GUISkin menuSkin;
 
 public bool retryMenu;
 
 public Texture2D fadeInTexture;	

 public float fadeSpeedIn;
 
 private bool alphaWait;
  
 private float alpha;
 
 private float startTime;
 
 public int drawDepth = -1000;
	
	void  Start ()
	{
	startTime = Time.time;
	
	alphaWait = true;
	alpha = 0;
	fadeIn ();
	}
	
	void  Update ()
	{
	}
	
	void  fadeIn ()
	{
	alphaWait = false;
	}
	
	void  OnGUI ()
	{
		if (!alphaWait)
		{
			// With fadeSpeedIn 2, alpha is 0.5 one second after Start, so the Retry button, shown
			// from alpha 0.4, appears after 0.8 seconds.
			alpha = Mathf.Lerp (0,1,(Time.time - startTime)/fadeSpeedIn);
		}
		
		alpha  = Mathf.Clamp01(alpha);
		Color newColor = GUI.color;
		newColor.a = alpha;
		GUI.color = newColor;
		
		GUI.depth = drawDepth;
		GUI.DrawTexture (new Rect (0,0,Screen.width, Screen.height), fadeInTexture);
		
		if (retryMenu && alpha >= 0.4f)
		{
			GUI.skin = menuSkin;
			if (GUI.Button (new Rect(Screen.width * 0.3f, Screen.height * 0.6f, Screen.width * 0.4f, Screen.height * 0.15f), "Retry"))
			{
			Application.LoadLevel (Application.loadedLevel);
			}
		}
	}
}
