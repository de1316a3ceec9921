/*
 * Pauses or resumes all audio at Awake from the saved Audio preference.
 */
using UnityEngine;

public class STK_MuteSound : MonoBehaviour 
{
	void Awake () 
	{
		if (PlayerPrefs.GetString("Audio", "ON") == "OFF")
			AudioListener.pause = true;
		else
			AudioListener.pause = false;
	}
}
