/*
 * Marks one level as unlocked in PlayerPrefs when something enters this object's trigger, then
 * loads a named scene. The stored key is "unlockedLevel_" followed by the unlockLevel number, with
 * value 1. STK_LevelSelect reads that same key to decide whether the button at index unlockLevel -
 * 1 may load. OnTriggerEnter is the only entry point and hands straight to LoadLevel.
 */
using UnityEngine;

// In the level you wish to unlock a new level
// - create a new gameobject
// - add a collider componet and tick "isTrigger"
// - add this script to it
// It will unlock the chosen level in the players prefs and load the level named in the inspector

[ExecuteInEditMode]
public class STK_LevelUnlock : MonoBehaviour
{
	/// <summary>
	/// Scene name passed to Application.LoadLevel after the unlock step; it is loaded whatever
	/// unlockLevel holds.
	/// </summary>
	public string loadLevelName;							// name of level to load in the unity inspector
	/// <summary>
	/// The slider limits inspector edits to 2 through 30, which matches the branches in LoadLevel.
	/// Level 1 needs no key because STK_LevelSelect treats its first level as always open.
	/// </summary>
	[Range(2,30)]
	public int unlockLevel = 2;								// index of level to unlock

	
	
	/// <summary>
	/// Takes no Collider argument, so it does not check which object entered; any entry into the
	/// trigger unlocks and loads.
	/// </summary>
	void OnTriggerEnter()
	{
		LoadLevel();
	}

	/// <summary>
	/// For a value from 2 to 30 exactly one branch below matches, writes the key for that number
	/// with value 1, and logs it. A value outside that range, set from code rather than the slider,
	/// writes nothing but still reaches the scene load.
	/// </summary>
	void LoadLevel()																		// changing thePlayers prefs level status
	{
		// Example: unlockLevel 3 skips this branch, matches the next one, and stores
		// unlockedLevel_3 = 1, which lets levels[2] load in STK_LevelSelect when its locks are on.
		if(unlockLevel == 2)
		{
			PlayerPrefs.SetInt("unlockedLevel_2", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_2 = 1");
		}
		if(unlockLevel == 3)
		{
			PlayerPrefs.SetInt("unlockedLevel_3", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_3 = 1");
		}
		if(unlockLevel == 4)
		{
			PlayerPrefs.SetInt("unlockedLevel_4", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_4 = 1");
		}
		if(unlockLevel == 5)
		{
			PlayerPrefs.SetInt("unlockedLevel_5", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_5 = 1");
		}
		if(unlockLevel == 6)
		{
			PlayerPrefs.SetInt("unlockedLevel_6", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_6 = 1");
		}
		if(unlockLevel == 7)
		{
			PlayerPrefs.SetInt("unlockedLevel_7", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_7 = 1");
		}
		if(unlockLevel == 8)
		{
			PlayerPrefs.SetInt("unlockedLevel_8", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_8 = 1");
		}
		if(unlockLevel == 9)
		{
			PlayerPrefs.SetInt("unlockedLevel_9", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_9 = 1");
		}
		if(unlockLevel == 10)
		{
			PlayerPrefs.SetInt("unlockedLevel_10", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_10 = 1");
		}
		if(unlockLevel == 11)
		{
			PlayerPrefs.SetInt("unlockedLevel_11", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_11 = 1");
		}
		if(unlockLevel == 12)
		{
			PlayerPrefs.SetInt("unlockedLevel_12", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_12 = 1");
		}
		if(unlockLevel == 13)
		{
			PlayerPrefs.SetInt("unlockedLevel_13", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_13 = 1");
		}
		if(unlockLevel == 14)
		{
			PlayerPrefs.SetInt("unlockedLevel_14", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_14 = 1");
		}
		if(unlockLevel == 15)
		{
			PlayerPrefs.SetInt("unlockedLevel_15", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_15 = 1");
		}
		if(unlockLevel == 16)
		{
			PlayerPrefs.SetInt("unlockedLevel_16", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_16 = 1");
		}
		if(unlockLevel == 17)
		{
			PlayerPrefs.SetInt("unlockedLevel_17", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_17 = 1");
		}
		if(unlockLevel == 18)
		{
			PlayerPrefs.SetInt("unlockedLevel_18", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_18 = 1");
		}
		if(unlockLevel == 19)
		{
			PlayerPrefs.SetInt("unlockedLevel_19", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_19 = 1");
		}
		if(unlockLevel == 20)
		{
			PlayerPrefs.SetInt("unlockedLevel_20", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_20 = 1");
		}
		if(unlockLevel == 21)
		{
			PlayerPrefs.SetInt("unlockedLevel_21", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_21 = 1");
		}
		if(unlockLevel == 22)
		{
			PlayerPrefs.SetInt("unlockedLevel_22", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_22 = 1");
		}
		if(unlockLevel == 23)
		{
			PlayerPrefs.SetInt("unlockedLevel_23", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_23 = 1");
		}
		if(unlockLevel == 24)
		{
			PlayerPrefs.SetInt("unlockedLevel_24", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_24 = 1");
		}
		if(unlockLevel == 25)
		{
			PlayerPrefs.SetInt("unlockedLevel_25", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_25 = 1");
		}
		if(unlockLevel == 26)
		{
			PlayerPrefs.SetInt("unlockedLevel_26", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_26 = 1");
		}
		if(unlockLevel == 27)
		{
			PlayerPrefs.SetInt("unlockedLevel_27", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_27 = 1");
		}
		if(unlockLevel == 28)
		{
			PlayerPrefs.SetInt("unlockedLevel_28", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_28 = 1");
		}
		if(unlockLevel == 29)
		{
			PlayerPrefs.SetInt("unlockedLevel_29", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_29 = 1");
		}
		if(unlockLevel == 30)
		{
			PlayerPrefs.SetInt("unlockedLevel_30", 1);
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_30 = 1");
		}
		
		// The load comes after the PlayerPrefs write, so the unlock is already set when the next
		// scene reads it.
		Application.LoadLevel(loadLevelName);
	}
}
