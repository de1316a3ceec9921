// A plain stand-in for the engine's sample asset scripts, not those scripts: cross-platform input
// that hands on to Input, and the physics ball, which here moves its transform directly.
using UnityEngine;

namespace UnitySampleAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => Input.GetAxis(name);
        public static bool GetButton(string name) => Input.GetButton(name);
    }
}

namespace UnitySampleAssets.Vehicles.Ball
{
    public class Ball : MonoBehaviour
    {
        public float movePower = 5;
        public float jumpPower = 2;

        public void Move(Vector3 moveDirection, bool jump)
        {
            transform.position += moveDirection * movePower * Time.deltaTime;
            if (jump) transform.position += Vector3.up * jumpPower;
        }
    }
}
