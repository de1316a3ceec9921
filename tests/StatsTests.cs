/*
 * Checks the player's health bar, floating numbers, experience levels and gold by starting the
 * "Level" scene and driving it through the program's own commands. Each test reads results back
 * from the engine's objects, the boxes it has drawn, or the stored prefs. The experience and gold
 * tests pass the same temp prefs file to a second Start, so that values saved by the first run are
 * read back by the next.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StatsTests : Play
{
    static STK_PlayerHealth Health => Get<STK_PlayerHealth>("Health Bar");
    static float BarScale => Engine.Find("Health Bar Fill").transform.localScale.x;
    /// <summary>
    /// Floating numbers are spawned as "(Clone)" copies; this returns null once none is left, which
    /// the fade test relies on.
    /// </summary>
    static GUIText Number(string name) => Engine.objects.Where(go => go.name == name + "(Clone)").Select(go => go.guiText).FirstOrDefault();
    /// <summary>
    /// First throws when no box starts with the prefix, so a missing box fails the test at this
    /// point.
    /// </summary>
    static string Box(string start) => Engine.drawn.First(d => d.kind == "Box" && d.text.StartsWith(start)).text;

    [Fact]
    public void DamageAndHealingMoveTheBarWithinItsBounds()
    {
        Start("Level");
        Do("send Health Bar ApplyDamage 25");
        Assert.Equal(75, Health.currentHealth);
        // The fill's x scale is 0.3 at full health, so 75 of 100 health gives 0.3 × 0.75 = 0.225.
        Assert.Equal(0.3f * 0.75f, BarScale, 4);
        Assert.Equal("25", Number("Damage Number").text);

        Do("send Health Bar ApplyHealth 50");
        // 75 + 50 would be 125, but health stops at 100.
        Assert.Equal(100, Health.currentHealth);
        Assert.Equal(0.3f, BarScale, 4);
        Assert.Equal("50", Number("Health Number").text);
    }

    [Fact]
    public void AtZeroHealthThePlayerAndBarGoAndGameOverShows()
    {
        Start("Level");
        Do("send Health Bar ApplyDamage 100");
        Assert.False(Engine.Find("Player").activeSelf);
        Assert.False(Engine.Find("Health Bar").activeSelf);
        Assert.True(Engine.Find("Game Over").activeSelf);
        Do("wait 1");
        Assert.True(Shows("Retry"));
    }

    [Fact]
    public void TheDamageZoneHurtsOnEnteringAndWhileStaying()
    {
        Start("Level");
        Do("enter Damage Zone");
        // Entering costs 10 and each stay costs 1, so 100 → 90 → 89 → 88.
        Assert.Equal(90, Health.currentHealth);
        Do("stay Damage Zone", "stay Damage Zone");
        Assert.Equal(88, Health.currentHealth);
    }

    [Fact]
    public void TheHealthPickupHealsWhileItLastsAndGoes()
    {
        Start("Level");
        Do("send Health Bar ApplyDamage 50", "stay Health Pickup");
        // Health 50 after the damage, then +1 for the stay; entering then adds 20 (51 → 71) and
        // removes the pickup.
        Assert.Equal(51, Health.currentHealth);
        Do("enter Health Pickup");
        Assert.Equal(71, Health.currentHealth);
        Assert.Null(Engine.Find("Health Pickup"));
    }

    [Fact]
    public void ExperienceRaisesTheLevelAndComesBackInANewRun()
    {
        string prefs = Path.GetTempFileName();
        Start("Level", prefs);
        Do("enter Experience 10");
        Assert.Null(Engine.Find("Experience 10"));
        Assert.Equal("10", Number("Experience Number").text);
        // The Level box is checked only after a short wait.
        Do("wait 0.1");
        Assert.Equal("Level 1      XP 10/25", Box("Level"));
        PlayerPrefs.Save();

        Start("Level", prefs);
        Assert.Equal("Level 1      XP 10/25", Box("Level"));
        File.Delete(prefs);
    }

    [Fact]
    public void ATotalPastTwoThresholdsGainsTwoLevelsInOneFrame()
    {
        Start("Level");
        Do("send Leveling System ApplyExp 30", "wait 0.02");
        // The box shows level 2 with target 50, after one message of 30 exp.
        Assert.Equal("Level 2      XP 30/50", Box("Level"));
    }

    [Fact]
    public void ExpIsNotAddedOnceItHasReachedTheTarget()
    {
        Start("Level");
        var leveling = Engine.Find("Leveling System");
        // Both messages are sent inside one step, so they arrive in the same frame; the second
        // step lets the box show the result, which counts only the 10.
        Engine.Step(() =>
        {
            leveling.SendMessage("ApplyExp", 10);
            leveling.SendMessage("ApplyExp", 5);
        });
        Engine.Step();
        Assert.Equal("Level 1      XP 10/25", Box("Level"));
    }

    [Fact]
    public void GoldIsPickedUpOnceSavedAndNeverDropsBelowZero()
    {
        string prefs = Path.GetTempFileName();
        Start("Level", prefs);
        Do("enter Gold 3");
        Assert.Null(Engine.Find("Gold 3"));
        Assert.Equal("3", Number("Gold Number").text);
        Assert.Equal("Gold 3", Box("Gold"));
        PlayerPrefs.Save();

        Start("Level", prefs);
        Assert.Equal("Gold 3", Box("Gold"));
        Do("send Player_NPC Inventory GoldDrop 5");
        // Dropping 5 from 3 gold leaves 0 rather than -2, both on screen and in the saved "gold"
        // key.
        Assert.Equal("Gold 0", Box("Gold"));
        Assert.Equal(0, PlayerPrefs.GetInt("gold"));
        File.Delete(prefs);
    }

    [Fact]
    public void AFloatingNumberRisesFadesAndGoes()
    {
        Start("Level");
        Do("send Health Bar ApplyDamage 5");
        var number = Number("Damage Number");
        Assert.Equal(36, number.fontSize);
        Do("wait 0.75");
        Assert.InRange(number.material.color.a, 0.45f, 0.55f);
        // After 0.75 s the alpha is about half, and y has risen between 0.035 and 0.04 above 0.5.
        Assert.InRange(number.transform.position.y, 0.5f + 0.05f * 0.7f, 0.5f + 0.05f * 0.8f);
        // At 1.55 s in total the number is gone.
        Do("wait 0.8");
        Assert.Null(Number("Damage Number"));
    }
}
