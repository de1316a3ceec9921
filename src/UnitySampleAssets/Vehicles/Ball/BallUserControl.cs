using UnitySampleAssets.CrossPlatformInput;

namespace UnitySampleAssets.Vehicles.Ball
{
    public class BallUserControl : UnityEngine.MonoBehaviour
    {
        private Ball ball;                            // Reference to the ball controller.
        private UnityEngine.Vector3 move;                   // the world-relative desired move direction, calculated from the camForward and user input.
        private UnityEngine.Transform cam;                  // A reference to the main camera in the scenes transform
        private UnityEngine.Vector3 camForward;             // The current forward direction of the camera
        private bool jump;                          // whether the jump button is currently pressed


        /// <summary>
        /// The camera is looked up once. A main camera added later is ignored and the world axes
        /// stay in use.
        /// </summary>
        private void Awake()
        {
            // Set up the reference.
            ball = GetComponent<Ball>();

            // get the transform of the main camera
            if (UnityEngine.Camera.main != null)
            {
                cam = UnityEngine.Camera.main.transform;
            }
            else
            {
                UnityEngine.Debug.LogWarning("Warning: no main camera found. Ball needs a Camera tagged \"MainCamera\", for camera-relative controls.");
            }
        }


        private void Update()
        {
            // Get the axis and jump input.
            float h = CrossPlatformInputManager.GetAxis("Horizontal");
            float v = CrossPlatformInputManager.GetAxis("Vertical");
            jump = CrossPlatformInputManager.GetButton("Jump");

            // calculate move direction
            if (cam != null)
            {
                // calculate camera relative direction to move:
                camForward = UnityEngine.Vector3.Scale(cam.forward, new UnityEngine.Vector3(1, 0, 1)).normalized;
                // Dropping Y and renormalising camForward keeps camera pitch from slowing forward
                // motion. Normalising move makes diagonals as fast as straight input but discards
                // stick magnitude. Zero input gives a zero vector.
                move = (v*camForward + h*cam.right).normalized;
            }
            else
            {
                // we use world-relative directions in the case of no main camera
                move = (v*UnityEngine.Vector3.forward + h*UnityEngine.Vector3.right).normalized;
            }
        }


        private void FixedUpdate()
        {
            ball.Move(move, jump);
            // Update re-reads the button every frame. Clearing it here means that when several
            // physics steps run between frames, only the first one jumps.
            jump = false;
        }
    }
}
