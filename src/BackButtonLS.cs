/*
 * Serializable back-button settings: label text, level name, an ESC-key flag, an enable flag,
 * 0-to-1 position and size sliders, and Inspector-hidden button fields.
 */
using UnityEngine;

//Back Button
[System.Serializable]
public class BackButtonLS
{
public bool exitOnESC_Key;

public string buttonText;
public string levelName;
	
//Scale and Position
[Range (0f, 1f)]
public float positionX;
[Range (0f, 1f)]
public float positionY;
[Range (0f, 1f)]
public float width;
[Range (0f, 1f)]
public float height;
	
[HideInInspector]
public float buttonX;
[HideInInspector]
public float buttonY;
[HideInInspector]
public float buttonWidth;
[HideInInspector]
public float buttonHeight;
public bool enable = true;
}
