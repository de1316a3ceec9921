using UnityEngine;


/// <summary>
/// Serializable lets these option groups appear as nested foldouts in the inspector.
/// </summary>
[System.Serializable]
public class FirstPersonOptions
{
    public bool usingFirstPersonController;
    public MouseLook cameraScriptObject;
}//end class FirstPersonOptions

[System.Serializable]
public class ThirdPersonOptions
{
    public bool usingThirdPersonController;
}//end class ThirdPersonOptions


[System.Serializable]
public class MerchantOptions
{
    public bool enableMerchant;
    public GUISkin merchantSkin;
    /// <summary>
    /// The slider is limited to 0–9 and stores whole numbers only.
    /// </summary>
    [Range(0.0f, 9.0f)]
    public int openShopScene;//made public for simplicity of the tutorial - your existing Global variable can be used if already have one
    public bool editButtons;
    [Range(0.0f, 0.5f)]
    public float buttonTextScale;
    /// <summary>
    /// The three button classes have identical fields and differ only in their default name and X.
    /// </summary>
    public Button1 button1;
    public Button2 button2;
    public Button3 button3;
}//end class MerchantOptions

[System.Serializable]
public class Settings
{
    public bool disablePlayerLookup;
    public FirstPersonOptions _FirstPersonOptions;
    public ThirdPersonOptions _ThirdPersonOptions;
    public MerchantOptions _MerchantOptions;
}//end class Settings

[System.Serializable]
public class Button1
{
    //Buy Button
    public string buttonName = "Buy";
    /// <summary>
    /// Position and size are fractions of the screen. By default Buy, Sell and Exit sit at x 0.2,
    /// 0.4 and 0.6, each 0.18 wide, leaving 0.02 gaps.
    /// </summary>
    [Range(0.0f, 1.0f)]
    public float buttonPosX = 0.2f;
    [Range(0.0f, 1.0f)]
    public float buttonPosY = 0.8f;
    [Range(0.0f, 1.0f)]
    public float buttonWidth = 0.18f;
    [Range(0.0f, 1.0f)]
    public float buttonHeight = 0.1f;
    [HideInInspector]
    public float bPX;//calculated for button text placement - do not change
    [HideInInspector]
    public float bPY; //calculated for button text placement - do not change
    [HideInInspector]
    public float bW; //calculated for button text placement - do not change
    [HideInInspector]
    public float bH; //calculated for button text placement - do not change

}
[System.Serializable]
public class Button2
{
    //Sell Button
    public string buttonName = "Sell";
    [Range(0.0f, 1.0f)]
    public float buttonPosX = 0.4f;
    [Range(0.0f, 1.0f)]
    public float buttonPosY = 0.8f;
    [Range(0.0f, 1.0f)]
    public float buttonWidth = 0.18f;
    [Range(0.0f, 1.0f)]
    public float buttonHeight = 0.1f;
    [HideInInspector]
    public float bPX;//calculated for button text placement - do not change
    [HideInInspector]
    public float bPY;//calculated for button text placement - do not change
    [HideInInspector]
    public float bW;//calculated for button text placement - do not change
    [HideInInspector]
    public float bH;//calculated for button text placement - do not change
}
[System.Serializable]
public class Button3
{
    //Exit Button
    public string buttonName = "Exit";
    [Range(0.0f, 1.0f)]
    public float buttonPosX = 0.6f;
    [Range(0.0f, 1.0f)]
    public float buttonPosY = 0.8f;
    [Range(0.0f, 1.0f)]
    public float buttonWidth = 0.18f;
    [Range(0.0f, 1.0f)]
    public float buttonHeight = 0.1f;
    [HideInInspector]
    public float bPX;//calculated for button text placement - do not change
    [HideInInspector]
    public float bPY;//calculated for button text placement - do not change
    [HideInInspector]
    public float bW;//calculated for button text placement - do not change
    [HideInInspector]
    public float bH;//calculated for button text placement - do not change
}//end class Button3
