/*
 * Draws levelName on each GUI pass, in a box scaled to the screen size.
 */
using UnityEngine;

public class LevelTitleGUI : MonoBehaviour {

    public string levelName;

    void OnGUI()
    {
        GUI.Label(new Rect(Screen.width * 0.05f, 20, Screen.width * 0.3f, Screen.height * 0.1f), levelName);
    }
}
