/*
 * Runs the registered scenes from the console. Main hands engine logging to Console.WriteLine,
 * calls Start to reset the engine, open the prefs file, register scenes, load the first scene and
 * run two frames, then reads input one line at a time. Each line goes through Do and Command,
 * which turn words into mouse, key, button, axis, trigger and message events; most of these end
 * with Engine.Step. After every line, Show prints the screen. The loop stops when Engine.quit is
 * set or input ends, and then PlayerPrefs.Save runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It registers the scenes, loads the one named by its argument,
/// reads one command a line and prints what the screen shows after each.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Engine.onLog = Console.WriteLine;
        // Arguments are joined with spaces, so a scene name such as "Level 2" can be typed as two
        // arguments. With no arguments the scene is "Menu". The prefs file sits beside the
        // executable.
        Start(args.Length > 0 ? string.Join(" ", args) : "Menu", Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
        Console.WriteLine(Show());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // Only ArgumentException, FormatException and IndexOutOfRangeException are reported
            // here as a "?" line, and the loop goes on. Find raises the first for an unknown name,
            // as does Enum.Parse for an unknown key. float.Parse raises the second, and a missing
            // word raises the third. Any other exception ends Main before PlayerPrefs.Save.
            try
            {
                var said = Do(line);
                if (said != null) Console.WriteLine(said);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("? " + e.Message);
            }
            Console.WriteLine(Show());
        }
        PlayerPrefs.Save();
    }

    public static void Start(string scene, string prefsFile)
    {
        // Reset clears the scene list and opens null prefs, so the prefs file is opened and the
        // scenes are registered only after it.
        Engine.Reset();
        PlayerPrefs.Open(prefsFile);
        Scenes.Register();
        Application.LoadLevel(scene);
        // Two frames let the loaded scene's scripts get Start, Update and OnGUI before the first
        // screen is printed, since Step loads a pending scene only at the end of a frame.
        Engine.Step();
        Engine.Step();
    }

    /// <summary>Carries out one command, then a frame of the scene it loaded; returns what `look` says.</summary>
    public static string Do(string line)
    {
        // Engine.Load increments loads, so a changed count means the command loaded a scene. One
        // extra frame then lets the new scene start and draw before Show. For example, a click on
        // a load button ends its Step with Load, and Do steps once more.
        int loads = Engine.loads;
        var said = Command(line);
        if (Engine.loads != loads) Engine.Step();
        return said;
    }

    static string Command(string line)
    {
        // Empty entries are dropped, so "  look   Player " gives ["look", "Player"], and a blank
        // line returns null without stepping.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return null;
        string rest = string.Join(" ", words.Skip(1));
        // Parsing uses the invariant culture, so "0.5" parses under any locale. Name(last) joins
        // words 1 to last−1, because the range end is exclusive.
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        string Name(int last) => string.Join(" ", words[1..last]);
        switch (words[0])
        {
            case "click":
                // A click takes two frames: one with the button down and held, then one with it
                // released.
                Mouse(Number(1), Number(2), true, true, false);
                Mouse(Number(1), Number(2), false, false, true);
                break;
            case "drag":
                // A drag presses at the first point, holds for one frame at the second point, then
                // releases there.
                Mouse(Number(1), Number(2), true, true, false);
                Mouse(Number(3), Number(4), false, true, false);
                Mouse(Number(3), Number(4), false, false, true);
                break;
            case "key":
                Input.SetKey(Enum.Parse<KeyCode>(rest));
                Engine.Step();
                break;
            case "button":
                Input.SetButton(rest);
                Engine.Step();
                break;
            case "axis":
                Input.SetAxis(words[1], Number(2));
                Engine.Step();
                break;
            case "enter":
            case "stay":
            case "exit":
                var trigger = Find(rest);
                var player = GameObject.FindGameObjectWithTag("Player")?.GetComponent<Collider>();
                // The message name comes from the command word: "enter" gives "OnTriggerEnter".
                // The player's collider is null when no object is tagged Player. The message is
                // sent inside the Step, after Update and FixedUpdate.
                Engine.Step(() => trigger.SendMessage("OnTrigger" + char.ToUpper(words[0][0]) + words[0][1..], player, SendMessageOptions.DontRequireReceiver));
                break;
            case "mouseup":
                var clicked = Find(rest);
                Engine.Step(() => clicked.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver));
                break;
            case "send":
                // If the last word parses as a number, it is the argument and the message is the
                // word before it. Whole numbers are passed as int. For "send Health Bar
                // ApplyDamage 10", the receiver is Name(4) = "Health Bar", the message is
                // words[^2] = "ApplyDamage" and the argument is int 10; "2.5" would be passed as a
                // float.
                bool valued = float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
                var receiver = Find(Name(words.Length - (valued ? 2 : 1)));
                object argument = !valued ? null : value == (int)value ? (int)value : value;
                Engine.Step(() => receiver.SendMessage(words[^(valued ? 2 : 1)], argument));
                break;
            case "move":
                // The last three words are X, Y and Z, and the name is every word between the
                // command and them. In "move Health Pickup 1 2 3" the name is "Health Pickup".
                Find(Name(words.Length - 3)).transform.position = new Vector3(Number(words.Length - 3), Number(words.Length - 2), Number(words.Length - 1));
                Engine.Step();
                break;
            case "destroy":
                var doomed = Find(rest);
                // Destroy runs during the Step, and the object, along with its children, leaves
                // Engine.objects at the end of that Step.
                Engine.Step(() => UnityEngine.Object.Destroy(doomed));
                break;
            case "look":
                return Look(Find(rest));
            case "wait":
                // Seconds times 60, rounded, gives the frame count: "wait 1.5" runs 90 Steps.
                for (int i = 0; i < Math.Round(Number(1) * 60); i++) Engine.Step();
                break;
            case "load":
                Application.LoadLevel(rest);
                Engine.Step();
                break;
            default:
                throw new ArgumentException("commands: click X Y, drag X1 Y1 X2 Y2, key NAME, button NAME, axis NAME VALUE, enter|stay|exit|mouseup|destroy|look NAME, send NAME MESSAGE [VALUE], move NAME X Y Z, wait SECONDS, load SCENE");
        }
        return null;
    }

    // A press at pixel X, Y counted from the top left, for one frame.
    static void Mouse(float x, float y, bool down, bool held, bool up)
    {
        // Input counts y from the bottom, so it is flipped: with a screen height of 600, y 100
        // becomes 500.
        Input.SetMouse(x, Screen.height - y, down, held, up);
        Engine.Step();
    }

    /// <summary>
    /// Engine.Find returns the last-added object with that name. A miss becomes an
    /// ArgumentException, which Main prints.
    /// </summary>
    static GameObject Find(string name) => Engine.Find(name) ?? throw new ArgumentException("no object named " + name);

    public static string Look(GameObject go)
    {
        var seen = $"{go.name}: {(go.activeInHierarchy ? "active" : "inactive")}, position {go.transform.position}, scale {go.transform.localScale}, parent {go.transform.parent?.name ?? "none"}";
        if (go.renderer) seen += ", colour " + go.renderer.sharedMaterials[0].color;
        if (go.light) seen += ", light " + go.light.intensity.ToString("F2");
        if (go.animation) seen += ", playing " + go.animation.playing;
        if (go.GetComponent<AudioSource>()) seen += go.GetComponent<AudioSource>().isPlaying ? ", sound playing" : ", sound not playing";
        // Every disabled Behaviour is listed by its type name.
        var off = go.GetComponents<Behaviour>().Where(b => !b.enabled).Select(b => b.GetType().Name).ToList();
        if (off.Count > 0) seen += ", switched off: " + string.Join(", ", off);
        return seen;
    }

    /// <summary>The GUI drawn in the last frame, whether the sound is off, then the enabled GUIText and GUITexture objects.</summary>
    public static string Show()
    {
        var shown = new List<string> { "--- screen ---" };
        shown.AddRange(Engine.drawn.Select(d => d.ToString()));
        if (AudioListener.pause) shown.Add("sound off");
        foreach (var go in Engine.objects.Where(go => go.activeInHierarchy))
        {
            if (go.guiText && go.guiText.enabled)
            {
                float alpha = go.guiText.material.color.a;
                // Alpha is printed only when it is below 1, so fully opaque text shows no alpha.
                shown.Add($"GUIText {go.name} \"{go.guiText.text}\" size {go.guiText.fontSize}" + (alpha < 1 ? $" alpha {alpha:F2}" : ""));
            }
            if (go.guiTexture && go.guiTexture.enabled) shown.Add($"GUITexture {go.name} {go.guiTexture.texture?.name}");
        }
        return string.Join("\n", shown);
    }
}
