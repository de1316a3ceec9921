/*
 * Checks the main menu: the options page's audio toggle and clamped graphics steps with the
 * preferences they save, Play's loading screen, choices kept across two starts on one preferences
 * file, Escape, the Level Select button and the rising sign.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void OptionsToggleTheAudioAndStepTheGraphicsBetweenTheEnds()
    {
        Start("Menu");
        Click("Options");
        Assert.True(Shows("ON"));
        Assert.True(Shows("Graphics:  Fastest"));

        Click("ON");
        Assert.True(Shows("OFF"));
        Assert.True(AudioListener.pause);
        Assert.Equal("OFF", PlayerPrefs.GetString("Audio"));
        Click("OFF");
        Assert.Equal("ON", PlayerPrefs.GetString("Audio"));

        // Six clicks up from Fastest, level 0, go one past the top level 5, Fantastic, so the last
        // click checks that the level stays there; the six clicks down check the bottom in the
        // same way.
        for (int i = 0; i < 6; i++) Click("Graphics Up");
        Assert.True(Shows("Graphics:  Fantastic"));
        Assert.Equal(5, PlayerPrefs.GetInt("Quality"));
        for (int i = 0; i < 6; i++) Click("Graphics Down");
        Assert.True(Shows("Graphics:  Fastest"));
        Assert.Equal(0, PlayerPrefs.GetInt("Quality"));

        Click("Back");
        Assert.True(Shows("Play") && Shows("Level Select") && Shows("Options") && Shows("Quit"));
    }

    [Fact]
    public void PlayShowsLoadingAndTheNextRunKeepsTheChoices()
    {
        // Both starts use the same temporary file, so the second can show OFF and Fast only if the
        // first run's choices were written to it and read back.
        string prefs = Path.GetTempFileName();
        Start("Menu", prefs);
        Click("Options");
        Click("ON");
        Click("Graphics Up");
        Click("Back");
        Click("Play");
        Assert.False(Shows("Play"));
        Assert.True(Get<GUIText>("Loading Text").enabled);
        Assert.True(Get<GUITexture>("Loading Texture").enabled);
        Assert.True(Engine.Find("Player").activeSelf);

        Start("Menu", prefs);
        Click("Options");
        Assert.True(Shows("OFF"));
        Assert.True(Shows("Graphics:  Fast"));
        File.Delete(prefs);
    }

    [Fact]
    public void EscapeClosesTheOptionsThenQuits()
    {
        Start("Menu");
        Click("Options");
        Do("key Escape");
        Assert.True(Shows("Play"));
        Assert.False(Engine.quit);
        Do("key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LevelSelectReachesItsScene()
    {
        Start("Menu");
        Click("Level Select");
        Assert.Equal("LevelSelect", Application.loadedLevelName);
    }

    [Fact]
    public void TheSignRisesToItsHeightAndHolds()
    {
        Start("Menu");
        var sign = Engine.Find("Sign").transform;
        // The sign is near a height of 1 after one second and holds at exactly 3, with x and z at
        // 0, after four.
        Do("wait 1");
        Assert.InRange(sign.position.y, 0.95f, 1.05f);
        Do("wait 3");
        Assert.Equal(3, sign.position.y);
        Assert.Equal(0, sign.position.x);
        Assert.Equal(0, sign.position.z);
    }
}
