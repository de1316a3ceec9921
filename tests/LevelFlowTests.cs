/*
 * Drives the level-select screen, the pause and options menus, the level-end trigger, the
 * game-over screen and the title and timer through the Play helpers. Results are checked through
 * Application.loadedLevelName, Time.timeScale, PlayerPrefs, the log and what Engine.drawn
 * recorded. Locks rest on integer preferences named unlockedLevel_N, which read 0 when never set.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelFlowTests : Play
{
    /// <summary>
    /// On the stub's 1280-pixel-wide screen x 640 is the middle: the load button is the first
    /// button drawn there, and list entries are told apart from it by lying further left.
    /// </summary>
    static Drawn LoadButton => Engine.drawn.First(d => d.kind == "Button" && d.rect.x == 640);
    static Drawn Listed(string level) => Engine.drawn.First(d => d.text == level && d.rect.x < 640);

    [Fact]
    public void ALockedLevelStaysAndAnUnlockedOneLoads()
    {
        Start("LevelSelect");
        Click("Level 2");
        // Selecting a level with no unlockedLevel_2 preference gives the load button the locked
        // prefix, with two spaces before the name, and clicking it logs the preference key instead
        // of loading.
        Assert.Equal("(Locked)  Level 2", LoadButton.text);
        Click("(Locked)  Level 2");
        Assert.True(Logged("This level is locked: Level 2\nPlayerPrefs location: unlockedLevel_2"));
        Assert.Equal("LevelSelect", Application.loadedLevelName);

        // Once unlockedLevel_2 is 1, two clicks on the Level 2 text end in that level loading
        // instead of the locked message.
        PlayerPrefs.SetInt("unlockedLevel_2", 1);
        Click("Level 2");
        Click("Level 2");
        Assert.Equal("Level 2", Application.loadedLevelName);
    }

    [Fact]
    public void TheFirstLevelLoadsBeforeAnyChoiceAndLocksOffShowAndLoadAnyLevel()
    {
        Start("LevelSelect");
        Assert.Equal("Level", LoadButton.text);
        Click(LoadButton);
        Assert.Equal("Level", Application.loadedLevelName);

        Start("LevelSelect");
        Get<STK_LevelSelect>("Level Select").useLevelLocks = false;
        Click("Level 3");
        Assert.Equal("Level 3", LoadButton.text);
        Click(LoadButton);
        Assert.Equal("Level 3", Application.loadedLevelName);
    }

    [Fact]
    public void DraggingTheScrollbarMovesTheListAndStopsAtTheEnds()
    {
        Start("LevelSelect");
        var bar = Drawn("scrollbar").rect;
        float top = Listed("Level").rect.y;
        // Dragging from 10 to 118 pixels below the bar's top moves the bar 108 pixels; Invariant
        // keeps a dot as the decimal separator in the command whatever the current culture.
        Do(System.FormattableString.Invariant($"drag {bar.x + 10} {bar.y + 10} {bar.x + 10} {bar.y + 118}"));
        Assert.Equal(bar.y + 108, Drawn("scrollbar").rect.y, 2);
        Assert.Equal(top, Listed("Level").rect.y, 2);
        Do(System.FormattableString.Invariant($"drag {bar.x + 10} {bar.y + 118} {bar.x + 10} 2000"));
        // A drag far past the end stops the bar's top at 720 * 0.8 = 576 on the 720-pixel-high
        // stub screen, and a drag far above returns it to where it began.
        Assert.Equal(720 * 0.8f, Drawn("scrollbar").rect.y, 2);
        Do(System.FormattableString.Invariant($"drag {bar.x + 10} {720 * 0.8f + 10} {bar.x + 10} -2000"));
        Assert.Equal(bar.y, Drawn("scrollbar").rect.y, 2);
        Assert.Equal(top, Listed("Level").rect.y, 2);

        Input.touchCount = 1;
        Do(System.FormattableString.Invariant($"drag {bar.x + 10} {bar.y + 10} {bar.x + 10} {bar.y + 40}"));
        Assert.Equal(bar.y + 30, Drawn("scrollbar").rect.y, 2);
    }

    [Fact]
    public void BackAndEscapeReturnToTheMenu()
    {
        Start("LevelSelect");
        Click("Back");
        Assert.Equal("Menu", Application.loadedLevelName);
        Start("LevelSelect");
        Do("key Escape");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void TheUnlockTriggerUnlocksTheNextLevelOnlyAndLoadsIt()
    {
        Start("Level");
        // Entering Level End in Level sets only the next level's preference, so unlockedLevel_3
        // still reads the default 0, and Level 2 loads.
        Do("enter Level End");
        Assert.Equal(1, PlayerPrefs.GetInt("unlockedLevel_2"));
        Assert.Equal(0, PlayerPrefs.GetInt("unlockedLevel_3"));
        Assert.Equal("Level 2", Application.loadedLevelName);

        Do("load LevelSelect");
        Click("Level 3");
        Assert.Equal("(Locked)  Level 3", LoadButton.text);
        Click("Level 2");
        Click("Level 2");
        Assert.Equal("Level 2", Application.loadedLevelName);
    }

    [Fact]
    public void PauseStopsTimeAndSoundAndResumes()
    {
        Start("Level");
        // An audio source that was stopped before the pause must stay stopped after resuming,
        // while Music starts again.
        var idle = new GameObject("Idle").AddComponent<AudioSource>();
        Click("Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Get<GUITexture>("Pause Texture").enabled);
        Assert.False(Get<AudioSource>("Music").isPlaying);
        Assert.True(Shows("Restart") && Shows("Options") && Shows("Main Menu") && Shows("Quit"));
        // The timer's Box text is captured and must still show unchanged after a second's wait
        // while paused.
        string time = Engine.drawn.First(d => d.kind == "Box" && d.text.StartsWith("Time: ")).text;
        Do("wait 1");
        Assert.True(Shows(time));

        Do("key Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Get<GUITexture>("Pause Texture").enabled);
        Assert.True(Get<AudioSource>("Music").isPlaying);
        Assert.False(idle.isPlaying);
        Assert.False(Shows("Restart"));
        Do("key Escape");
        Assert.Equal(0, Time.timeScale);
        Click("Pause");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EscapeDoesNotPauseWhereItIsOff()
    {
        Start("Level 3");
        Do("key Escape");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseOptionsSaveTheAudioAndGraphics()
    {
        Start("Level");
        Click("Pause");
        Click("Options");
        // ON is the audio button's label while sound is on; clicking it pauses the AudioListener
        // and saves Audio as OFF, and one Graphics Up from Fastest, level 0, gives level 1, Fast.
        Click("ON");
        Assert.True(AudioListener.pause);
        Assert.Equal("OFF", PlayerPrefs.GetString("Audio"));
        Click("Graphics Up");
        Assert.True(Shows("Graphics:  Fast"));
        Assert.Equal(1, PlayerPrefs.GetInt("Quality"));
        Click("Back");
        Assert.True(Shows("Restart"));
    }

    [Fact]
    public void RestartMainMenuAndQuitLeaveThePause()
    {
        Start("Level");
        Do("wait 1");
        Click("Pause");
        Click("Restart");
        Assert.Equal("Level", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains(Engine.drawn, d => d.text.StartsWith("Time: 0.0"));

        Click("Pause");
        Click("Main Menu");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);

        Start("Level");
        Click("Pause");
        Click("Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ALevelLoadsWithTheSavedSoundChoice()
    {
        Start("Menu");
        PlayerPrefs.SetString("Audio", "OFF");
        Do("load Level 2");
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void GameOverFadesInThenOffersRetry()
    {
        Start("Level");
        Engine.Find("Game Over").SetActive(true);
        // By 0.5 seconds the fade's alpha lies between 0.2 and 0.3 and Retry is hidden; Retry
        // appears by 0.9 seconds, and by 2.1 seconds in all the fade is fully opaque.
        Do("wait 0.5");
        Assert.InRange(Drawn("fade").alpha, 0.2f, 0.3f);
        Assert.False(Shows("Retry"));
        Do("wait 0.4");
        Assert.True(Shows("Retry"));
        Do("wait 1.2");
        Assert.Equal(1, Drawn("fade").alpha);
        Click("Retry");
        Assert.Equal("Level", Application.loadedLevelName);
        Assert.False(Engine.Find("Game Over").activeSelf);
    }

    [Fact]
    public void TheRetryButtonOfLevel3ShowsAtOnce()
    {
        Start("Level 3");
        Engine.Find("Game Over").SetActive(true);
        Do("wait 0.1");
        Click("Retry");
        Assert.Equal("Level 3", Application.loadedLevelName);
        Assert.False(Engine.Find("Game Over").activeSelf);
    }

    [Fact]
    public void TheTitleAndTheTimerShow()
    {
        Start("Level 2");
        Assert.True(Shows("Level 2"));
        Do("wait 1.5");
        // After a 1.5-second wait the timer shows two decimals and reads 1.52, slightly more than
        // the time waited.
        Assert.True(Shows("Time: 1.52"));
    }
}
