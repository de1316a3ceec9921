/*
 * Checks the world around the player in the "Level" scene: enemy spawning and respawning, the
 * moving platform, the light, the elf animations, ball movement, and the ad scenes. Each test
 * starts its own scene, moves time on with "wait" or Engine.Step, and then counts objects or reads
 * their state. The ad tests work on AdMobUnityPlugin's static flags, which keep their values from
 * one test to the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Play
{
    /// <summary>
    /// Only spawned copies are counted, by their "(Clone)" name.
    /// </summary>
    static GameObject[] Enemies => Engine.objects.Where(go => go.name == "Enemy(Clone)").ToArray();

    [Fact]
    public void EnemiesSpawnASecondApartAndRespawnTwoSecondsAfterTheLastDies()
    {
        Start("Level");
        Assert.Single(Enemies);
        // This compares the printed vectors rather than the float values themselves.
        Assert.Equal(new Vector3(10, 0, 10).ToString(), Enemies[0].transform.position.ToString());
        Do("wait 1");
        Assert.Equal(2, Enemies.Length);
        Do("wait 2");
        // The third enemy arrives after 3 s, and the count holds at three.
        Assert.Equal(3, Enemies.Length);
        Do("destroy Enemy(Clone)", "wait 1.9");
        Assert.Equal(2, Enemies.Length);
        Do("wait 0.2");
        // Destroying one leaves two, and a third comes back between 1.9 s and 2.1 s later.
        Assert.Equal(3, Enemies.Length);
        Do("wait 2");
        Assert.Equal(5, Enemies.Length);
        Do("wait 1", "destroy Enemy(Clone)", "wait 1.9");
        Assert.Equal(4, Enemies.Length);
        Do("wait 0.2");
        Assert.Equal(5, Enemies.Length);
    }

    [Fact]
    public void TheSpawnerWaitsWhileTheLastEnemyLives()
    {
        Start("Level");
        Do("wait 3");
        // Both are destroyed in one step, so one enemy of the three stays alive; three more
        // seconds bring no new enemy.
        Engine.Step(() => { Object.Destroy(Enemies[0]); Object.Destroy(Enemies[1]); });
        Do("wait 3");
        Assert.Single(Enemies);
    }

    [Fact]
    public void WithNoRespawnDelayAKillMidWaveStartsNoSecondWave()
    {
        Start("Level");
        // This is set before any time passes, so the very first kill already runs with no delay.
        Get<STK_Spawner>("Spawner").respawnTimer = 0;
        Do("destroy Enemy(Clone)", "wait 2.5");
        Assert.Equal(2, Enemies.Length);
    }

    [Fact]
    public void ThePlatformCarriesThePlayerWhileOnIt()
    {
        Start("Level");
        Do("enter Platform", "move Platform 4 0 -5");
        // While the player is inside the platform's trigger, look reports Platform as the parent,
        // and the player's position follows the move.
        Assert.Equal("Player: active, position (4.00, 0.00, 0.00), scale (1.00, 1.00, 1.00), parent Platform, playing ", Program.Do("look Player"));
        Do("exit Platform", "move Platform 0 0 -5");
        // After exit the parent is none, and moving the platform again leaves the player at x 4.
        Assert.StartsWith("Player: active, position (4.00, 0.00, 0.00), scale (1.00, 1.00, 1.00), parent none", Program.Do("look Player"));
    }

    [Fact]
    public void TheLightEasesTowardLowThenHigh()
    {
        Start("Level");
        var light = Get<Light>("Light");
        Do("wait 1.9");
        float low = light.intensity;
        Assert.InRange(low, 0.2f, 0.4f);
        Do("wait 1");
        // A second later the intensity is at least 0.2 above the low value and no more than 1.
        Assert.InRange(light.intensity, low + 0.2f, 1);
    }

    [Fact]
    public void ElfMessagesCrossFadeToTheirClips()
    {
        Start("Level");
        foreach (var (message, clip) in new[] { ("Idle", "Elf Idle"), ("Walk", "Elf Walk"), ("Run", "Elf Run"), ("Jump", "Elf Jump") })
        {
            Do("send Player Animation_" + message);
            Assert.Equal(clip, Get<Animation>("Player").playing);
        }
        // With only an "idle" clip left, "Elf Walk" cannot be played, so an error is logged
        // instead.
        Get<Animation>("Player").clips = new[] { "idle" };
        Do("send Player Animation_Walk");
        Assert.True(Logged("Error: The animation state Elf Walk could not be played"));
    }

    [Fact]
    public void TheBallMovesAlongTheCamerasFacingAndJumps()
    {
        Start("Level");
        Do("axis Vertical 1", "wait 1");
        var ball = Engine.Find("Ball").transform.position;
        Assert.InRange(ball.x, 4.9f, 5.2f);
        // One second of forward input gives about 5 on both x and z, because the ball follows the
        // camera's diagonal facing.
        Assert.Equal(5, ball.z, 3);
        Do("axis Vertical 0", "button Jump");
        Assert.Equal(2, Engine.Find("Ball").transform.position.y, 3);
    }

    [Fact]
    public void WithoutAMainCameraTheBallMovesAlongTheWorldAxesAndWarnsOnce()
    {
        Start("Level");
        Engine.AddScene("Ball alone", Scenes.Ball);
        Do("load Ball alone", "axis Horizontal 1", "wait 1");
        var ball = Engine.Find("Ball").transform.position;
        Assert.InRange(ball.x, 4.9f, 5.2f);
        // The warning is logged once even though it runs over many frames.
        Assert.Single(Engine.log, line => line.Contains("no main camera found"));
    }

    [Fact]
    public void TheAdsSceneShowsAdsAndLoadsTheLevel()
    {
        // The flags are reset first, so a value left over from an earlier test cannot make this
        // one pass.
        AdMobUnityPlugin.started = AdMobUnityPlugin.showing = false;
        Start("Ads");
        Assert.True(AdMobUnityPlugin.started && AdMobUnityPlugin.showing);
        Assert.Equal("Level", Application.loadedLevelName);
    }

    [Fact]
    public void Level3ShowsAndHidesAdsAndEscapeQuits()
    {
        Start("Ads");
        Do("load Level 3", "send Ad Controller HideAds");
        Assert.False(AdMobUnityPlugin.showing);
        Do("send Ad Controller ShowAds");
        Assert.True(AdMobUnityPlugin.showing);
        Do("key Escape");
        // Escape sets the engine's quit flag.
        Assert.True(Engine.quit);
    }
}
