// A plain stand-in for the Unity engine, not the engine: time, screen, input, levels, saved
// preferences, quality levels, the log, the immediate-mode GUI and gizmos.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        internal static double now;
        /// <summary>
        /// Each frame counts as a fixed sixtieth of a second scaled by timeScale, unlike Unity,
        /// where deltaTime is the measured frame time; a timeScale of 0 gives 0.
        /// </summary>
        public static float deltaTime => timeScale / 60f;
        public static float time => (float)now;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    // The host sets what is pressed for the next frame; axes hold until they are set again.
    public static class Input
    {
        static readonly HashSet<object> pressed = new HashSet<object>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static bool mouseDown, mouseHeld, mouseUp;
        public static Vector3 mousePosition;
        public static int touchCount;

        public static void SetKey(KeyCode key) => pressed.Add(key);
        public static void SetButton(string name) => pressed.Add(name);
        public static void SetAxis(string name, float value) => axes[name] = value;
        public static void SetMouse(float x, float y, bool down, bool held, bool up)
        {
            mousePosition = new Vector3(x, y, 0);
            (mouseDown, mouseHeld, mouseUp) = (down, held, up);
        }

        internal static void NextFrame()
        {
            pressed.Clear();
            mouseDown = mouseHeld = mouseUp = false;
        }

        internal static void Clear()
        {
            NextFrame();
            axes.Clear();
            touchCount = 0;
        }

        /// <summary>
        /// Held and first-frame checks read the same set, so a key or button counts only for the
        /// frame the host set it, unlike Unity, where GetKey and GetButton stay true while held.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetKey(KeyCode key) => pressed.Contains(key);
        public static bool GetButtonDown(string name) => pressed.Contains(name);
        public static bool GetButton(string name) => pressed.Contains(name);
        public static float GetAxis(string name) => axes.TryGetValue(name, out var value) ? value : 0;
        /// <summary>
        /// Only the left button, 0, is modelled; any other button always gives false here, unlike
        /// Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
    }

    public static class Application
    {
        public static bool isPlaying => true;
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name)
        {
            if (Engine.SceneIndex(name) < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            else Engine.pendingLoad = Engine.SceneIndex(name);
        }

        public static void LoadLevel(int index) => Engine.pendingLoad = index;
        public static void Quit() => Engine.quit = true;
    }

    // Held in memory; Save writes them to the file that the host opened, read back at the next start.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        static string file;

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();

        public static void Open(string path)
        {
            file = path;
            prefs.Clear();
            if (File.Exists(path))
                foreach (var parts in File.ReadAllLines(path).Select(line => line.Split('\t')))
                    prefs[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[1] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
        }

        public static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }

    public static class QualitySettings
    {
        public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        static int level;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = Math.Clamp(index, 0, names.Length - 1);
        public static void IncreaseLevel(bool applyExpensiveChanges = false) => SetQualityLevel(level + 1);
        public static void DecreaseLevel(bool applyExpensiveChanges = false) => SetQualityLevel(level - 1);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Write(message?.ToString());
        public static void LogWarning(object message) => Engine.Write("Warning: " + message);
        public static void LogError(object message) => Engine.Write("Error: " + message);
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    // Records what it draws for the host; a left press inside a control's rectangle works it once.
    public static class GUI
    {
        public static GUISkin skin;
        public static Color color = Color.white;
        public static int depth;
        internal static bool pressUsed;

        static bool Draw(string kind, Rect rect, string text)
        {
            Engine.drawn.Add(new Drawn { kind = kind, rect = rect, text = text, alpha = color.a });
            var press = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            // A control works on the frame of the press, and once pressUsed is set no other
            // control does, unlike Unity, where GUI.Button reports its click when the mouse is
            // released over it.
            if (kind != "Button" && kind != "Toggle" || pressUsed || !Input.GetMouseButtonDown(0) || !rect.Contains(press)) return false;
            return pressUsed = true;
        }

        public static bool Button(Rect position, string text) => Draw("Button", position, text);
        public static bool Toggle(Rect position, bool value, string text) => Draw("Toggle", position, text) != value;
        public static void Label(Rect position, string text) => Draw("Label", position, text);
        public static void Box(Rect position, string text) => Draw("Box", position, text);
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill) => Draw("Texture", position, image?.name);
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static void DrawWireSphere(Vector3 center, float radius) =>
            Engine.drawn.Add(new Drawn { kind = "WireSphere", text = $"{center} radius {radius} {color}" });
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class TextAreaAttribute : Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }
    public class HideInInspector : Attribute { }
    public class ExecuteInEditMode : Attribute { }
}
