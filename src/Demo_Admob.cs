/*
 * Starts and shows ads when the scene starts, then loads the scene named Level.
 */
using UnityEngine;

public class Demo_Admob: MonoBehaviour
{

    // Use this for initialization
    void Start () {
        AdMobUnityPlugin.StartAds();
        AdMobUnityPlugin.ShowAds();

        Application.LoadLevel("Level");
    }
}
