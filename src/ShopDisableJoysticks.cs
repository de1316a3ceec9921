using UnityEngine;

public class ShopDisableJoysticks : MonoBehaviour 
{
	public GUITexture shopTexture;
	public GameObject leftJoystick;
	public GameObject rightJoystick;

	void Update () 
	{
		// The joysticks show exactly when the shop texture is hidden. Because this runs every
		// frame, it overrides any other code that toggles them.
		if (shopTexture.guiTexture.enabled) 
		{
			leftJoystick.SetActive(false);
			rightJoystick.SetActive(false);
		}//end if
		else if (!shopTexture.guiTexture.enabled) 
		{
			leftJoystick.SetActive(true);
			rightJoystick.SetActive(true);
		}//end else if
	}//end Update()
}//end ShopDisableJoysticks
