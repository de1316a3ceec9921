// A plain stand-in for the ad service's plugin, not the service: it shows no ad. It keeps whether
// ads were started and whether they are showing, and logs each call.
using UnityEngine;

public static class AdMobUnityPlugin
{
    public static bool started, showing;

    public static void StartAds()
    {
        Debug.Log("AdMob: StartAds");
        started = true;
    }

    public static void ShowAds()
    {
        if (!started)
        {
            Debug.LogWarning("AdMob: ShowAds before StartAds shows nothing");
            return;
        }
        Debug.Log("AdMob: ShowAds");
        showing = true;
    }

    public static void HideAds()
    {
        Debug.Log("AdMob: HideAds");
        showing = false;
    }
}
