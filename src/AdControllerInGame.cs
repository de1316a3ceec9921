using UnityEngine;

public class AdControllerInGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // On Android the back button arrives as Escape, so pressing it quits the app.
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }

    void ShowAds()
    {
        AdMobUnityPlugin.ShowAds();
    }

    void HideAds()
    {
        AdMobUnityPlugin.HideAds();
    }
}
