// A plain stand-in for the Unity engine, not the engine: the components and assets that src/ uses.
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component { }

    public class Renderer : Component
    {
        public Material[] sharedMaterials = new Material[0];
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class GUIStyle
    {
        public int fontSize;
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle(), button = new GUIStyle(), label = new GUIStyle(), toggle = new GUIStyle();
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    // Plays the clips it holds by name; the host reads back the one playing.
    public class Animation : Behaviour
    {
        public string[] clips = new string[0];
        public string playing;

        public void CrossFade(string animation)
        {
            if (clips.Contains(animation)) playing = animation;
            else Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        bool paused;
        public void Play() => (isPlaying, paused) = (true, false);
        public void Pause() => (isPlaying, paused) = (false, paused || isPlaying);
        public void UnPause() => (isPlaying, paused) = (isPlaying || paused, false);
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Unlike Unity, which returns the first enabled Camera tagged MainCamera, this stub does
        /// not check whether the Camera is enabled.
        /// </summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class GUIText : Behaviour
    {
        public string text;
        public int fontSize;
        public Material material = new Material();

        // Each copy gets a material of its own.
        internal override void Attach(GameObject go)
        {
            base.Attach(go);
            material = new Material { color = material.color };
        }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
    }
}
