/*
 * Every resetTime seconds the target flips between lowIntensity and highIntensity, and each frame
 * the light's intensity eases toward that target.
 */
using UnityEngine;

public class LightAdjuster : MonoBehaviour {

    private float gameTime;
    public float lowIntensity;
    public float highIntensity;
    private float targetIntensity;
    public float smooth = 2.0f;
    public float resetTime = 2.0f;
    // Use this for initialization
    void Start()
    {

        targetIntensity = lowIntensity;
        
    }

    // Update is called once per frame
    void Update()
    {
        gameTime += 1 * Time.deltaTime;

        if (gameTime >= resetTime)
        {
            gameTime = 0;
            if (targetIntensity == highIntensity)
            {
                targetIntensity = lowIntensity;
            }
            else
            {
                targetIntensity = highIntensity;
            }
        }

        AdjustLight();

    }

    void AdjustLight()
    {
        // Lerp by deltaTime*smooth/2 closes a fraction of the remaining gap each frame; with
        // smooth 2 at 60 fps, about 1/60 of the gap per frame.
        light.intensity = Mathf.Lerp(light.intensity, targetIntensity, Time.deltaTime * (smooth / 2));
    }
}
