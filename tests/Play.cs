using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene as the program does and drives it with the program's own commands.</summary>
public abstract class Play
{
    protected static void Start(string scene, string prefsFile = null) => Program.Start(scene, prefsFile);

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Program.Do(command);
    }

    protected static Drawn Drawn(string text) => Engine.drawn.FirstOrDefault(d => d.text == text);
    protected static bool Shows(string text) => Drawn(text) != null;

    // Clicks the middle of the control that shows this text.
    protected static void Click(string text) => Click(Drawn(text));

    protected static void Click(Drawn control)
    {
        var rect = control.rect;
        Do(System.FormattableString.Invariant($"click {rect.x + rect.width / 2} {rect.y + rect.height / 2}"));
    }

    protected static T Get<T>(string name) where T : Component => Engine.Find(name).GetComponent<T>();
    protected static bool Logged(string part) => Engine.log.Any(line => line.Contains(part));
}
