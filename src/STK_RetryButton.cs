using UnityEngine;

 public class STK_RetryButton : MonoBehaviour {

     public GUISkin menuSkin;//skins

     void Start () {

     }//end start

     void Update () {

     }//end update

     void OnGUI () {
         GUI.skin = menuSkin;

         //retry button
         if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.6f, Screen.width * 0.4f, Screen.height * 0.15f), "Retry")) { 
 			// Time.timeScale is left unchanged here; the pause menu's Start sets it back to 1
 			// after the reload.
 			Application.LoadLevel(Application.loadedLevel);
         }//end if

     }//end ongui

 }//end class
