/*
 * Each frame eases currStrength toward maxStrength and uses it as demoSign's world Y position.
 */
using UnityEngine;

public class DemoMenu : MonoBehaviour
{

    public Transform demoSign;
    public float currStrength;
    public float maxStrength;
    public float recoveryRate;

    // Update is called once per frame
    void Update()
    {
        // Steps by at most recoveryRate per second, never overshooting maxStrength.
        currStrength = Mathf.MoveTowards(currStrength, maxStrength, recoveryRate * Time.deltaTime);
        Vector3 tempPos = demoSign.transform.position;
        tempPos.y = currStrength;
        demoSign.transform.position = tempPos;
    }
}
