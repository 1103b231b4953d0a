/*
 * Tests that play the game through the typed commands the console host reads, passed as strings to
 * Run. Most begin with Surgery, then check printed lines, component fields, the last frame's GUI
 * boxes or the gizmo spheres. Time moves only through commands: a click, mouse, key or button runs
 * one 0.02 s frame, and wait runs many.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job, from the start on typed commands.
public class JobTests : Session
{
    [Fact]
    public void MenuButtonsLoadTheNextSceneOrOneByNameAndQuit()
    {
        // Win is index 3, so the next level after it is Game Over at index 4.
        Run("button LevelManager.LoadLevel Win", "button LevelManager.LoadNextLevel", "button LevelManager.QuitRequest");

        Assert.Equal(new[] { "scene Menu", "scene Win", "scene Game Over", "quit" }, Printed().Where(line => line.StartsWith("scene") || line == "quit"));
    }

    [Fact]
    public void OneTrackPlaysThroughSceneLoads()
    {
        Run("button LevelManager.LoadNextLevel", "wait 0.1", "button LevelManager.LoadLevel Surgery", "wait 0.1");

        Assert.Single(Printed(), line => line == "Music plays theme");
        Assert.Single(Engine.Objects, go => go.name == "Music");
    }

    [Fact]
    public void StoryShowsALineAClickThenLoadsSurgery()
    {
        // The button's frame ends with the Story layout, and the one frame of wait 0.02 runs its
        // scripts' Start and Update.
        Run("button LevelManager.LoadNextLevel", "wait 0.02");
        Text story = Find<Text>("Story");
        Assert.StartsWith("Welcome", story.text);

        // Clicks with no object name still set the mouse button for one frame each. Four take the
        // story to the line beginning Our methods, and the fifth loads Surgery.
        Run("click 0 0", "click 0 0", "click 0 0", "click 0 0");
        Assert.StartsWith("Our methods", story.text);
        Assert.DoesNotContain("scene Surgery", Printed());

        Run("click 0 0");
        Assert.Contains("scene Surgery", Printed());
    }

    [Fact]
    public void ProbeButtonsSetTheCursorAndLeavingResetsIt()
    {
        Surgery();
        Run("button Probe.SetPositive", "button Probe.SetNegative", "button Probe.SetNeutral", "button Probe.SetPositive", "button LevelManager.LoadLevel Menu");

        string[] cursors = { "cursor positive probe", "cursor negative probe", "cursor default", "cursor positive probe", "cursor default" };
        Assert.Equal(cursors, Printed().Where(line => line.StartsWith("cursor")));
    }

    [Fact]
    public void ProbeLiftsFollowsTheMouseAndRests()
    {
        Surgery();
        Transform probe = Find<Probe>("Probe").transform;

        // The first click lifts the probe, and the mouse then moves it to the screen point with
        // its depth of -1 unchanged.
        Run("click 700 100 Probe", "mouse 350 250");
        Assert.Equal("(350, 250, -1)", probe.position.ToString());

        Run("click 350 250 Probe");
        Assert.Equal("(700, 100, -1)", probe.position.ToString());
        Assert.Equal(new[] { "Probe trigger lift", "Probe trigger rest" }, Printed().Where(line => line.Contains("trigger")));
    }

    [Fact]
    public void ClickWithAChargePushesTheWavesInRadius()
    {
        Surgery();
        BrainHealth health = Find<BrainHealth>("Health");

        // A click before any charge is set, and a positive one far from every point, change
        // nothing and cost no health.
        Run("click 300 300 Brain", "button Probe.SetPositive", "click 0 0 Brain");
        Assert.Equal(5, health.CurrentHealth);
        Assert.Equal(1, Find<BrainWave>("Alpha").currentWave.Amplitude);

        // Positive at Alpha Point takes amplitude 1 to 2 and negative at Beta Point takes
        // frequency 1 to 0.5; the two zaps leave health at 3 of 5.
        Run("click 300 300 Brain", "button Probe.SetNegative", "click 400 350 Brain");
        Assert.Contains("(300, 300, 0)", Printed());
        Assert.Equal(2, Find<BrainWave>("Alpha").currentWave.Amplitude);
        Assert.Equal(0.5f, Find<BrainWave>("Beta").currentWave.Frequency);
        Assert.Equal(2, Printed().Count(line => line == "Probe plays zap"));
        Assert.Equal(3, health.CurrentHealth);
    }

    [Fact]
    public void NormalWavesWinTwoSecondsLater()
    {
        Surgery();
        Run("button Probe.SetPositive", "click 300 300 Brain", "button Probe.SetNegative", "click 400 350 Brain", "click 500 300 Brain");
        Assert.Contains("Brain plays win", Printed());

        // The win sound comes at once. Wait 1.9 is 95 frames, short of two seconds, and 0.2 more
        // passes them.
        Run("wait 1.9");
        Assert.DoesNotContain("scene Win", Printed());
        Run("wait 0.2");
        Assert.Contains("scene Win", Printed());
    }

    [Fact]
    public void ZeroHealthLosesTwoSecondsLater()
    {
        Surgery();
        // Four positive zaps on Gamma Point take health from 5 to 1 with no fail; the fifth
        // reaches 0, and Game Over loads about two seconds later.
        Run("button Probe.SetPositive", "click 500 300 Brain", "click 500 300 Brain", "click 500 300 Brain", "click 500 300 Brain");
        Assert.DoesNotContain("Brain plays fail", Printed());

        Run("click 500 300 Brain", "wait 2.1");
        Assert.Contains("Brain plays fail", Printed());
        Assert.Contains("scene Game Over", Printed());
    }

    [Fact]
    public void HealthShowsInTextBarAndMonitor()
    {
        Surgery();
        // The full bar is 250 wide at five points and 200 at four, and the monitor then blips
        // every 0.84 seconds instead of every 1.
        Assert.Equal(250, GUI.boxes.Single(box => box.style == "progress_full").rect.width);

        Run("button Probe.SetPositive", "click 500 300 Brain");
        Assert.Equal("4", Find<Text>("Health Text").text);
        Assert.Equal(200, GUI.boxes.Single(box => box.style == "progress_full").rect.width);
        Assert.Equal(0.84f, Find<HeartRateMonitor>("Heart Monitor").secondsToBlip, 4);
    }

    [Fact]
    public void MonitorBeepsAndSpawnsBlipsThatMoveLeftAndGo()
    {
        Surgery();
        // With secondsToBlip 1, wait 1.1 gives one beep and one blip, placed under the monitor and
        // already left of its x of 600.
        Run("wait 1.1");
        Assert.Single(Printed(), line => line == "Heart Monitor plays beep");
        Transform blip = Find<HeartRateBlip>("Blip(Clone)").transform;
        Assert.Equal(Find<HeartRateMonitor>("Heart Monitor").transform, blip.parent);
        Assert.True(blip.position.x < 600);

        Run("wait 0.8");
        Assert.DoesNotContain(Engine.Objects, go => go.name == "Blip(Clone)");
    }

    [Fact]
    public void KeysChangeTheWaves()
    {
        Surgery();
        Wave alpha = Find<BrainWave>("Alpha").currentWave;

        // Q, W and E raise amplitude by 0.1, frequency by 0.01 and wavelength by 1, and A, S and D
        // take them back. Alpha is read after the keys, so they must change this same Wave object.
        Run("key Q", "key W", "key E");
        Assert.Equal(new[] { 1.1f, 0.51f, 5 }, new[] { alpha.Amplitude, alpha.Frequency, alpha.Wavelength });

        Run("key A", "key S", "key D");
        Assert.Equal(new[] { 1f, 0.5f, 4 }, new[] { alpha.Amplitude, alpha.Frequency, alpha.Wavelength });
    }

    [Fact]
    public void WaveDisplayEasesTowardTheWaveAndShowsCompletion()
    {
        Surgery();
        Material material = Find<Renderer>("Alpha").material;
        // The display starts at Alpha's current wave (1, 0.5) and its normal one (2, 0.5), in red.
        Assert.Equal(new[] { 1, 0.5f, 2, 0.5f }, new[] { "_Amplitude", "_Frequency", "_Amplitude1", "_Frequency1" }.Select(name => material.floats[name]));
        Assert.Equal(new Color(1, 0, 0), material.colors["_WaveColor"]);

        Run("button Probe.SetPositive", "click 300 300 Brain", "wait 0.5");
        // After the zap the shown amplitude eases from 1 toward 2: it is part way at 0.5 s and
        // there by 1.1 s, with the colour turned green.
        Assert.InRange(material.floats["_Amplitude"], 1.2f, 1.8f);
        Run("wait 0.6");
        Assert.Equal(2, material.floats["_Amplitude"]);
        Assert.Equal(new Color(0, 1, 0), material.colors["_WaveColor"]);

        // A frequency change midway keeps the amplitude shown.
        Run("key Q", "wait 0.5", "key W");
        // Q takes the amplitude from 2 to 2.1, and the value shown half a second later, near 2.05,
        // stays when W changes the frequency.
        Assert.InRange(material.floats["_Amplitude"], 2.04f, 2.06f);
    }

    [Fact]
    public void BackgroundFollowsGameTime()
    {
        Surgery();
        Run("wait 1");

        // The last frame ran one step before the time now.
        Assert.Equal((Time.time - Time.deltaTime) * 100, Find<Renderer>("Background").material.floats["iGlobalTime"], 2);
    }

    [Fact]
    public void StimPointShowsItsRadius()
    {
        Surgery();
        Run("show");

        Light light = Find<Light>("Alpha Point");
        // show draws the gizmos first, and the range reads twice the radius of 20.
        Assert.Equal(40, light.range);
        var sphere = Gizmos.spheres.Single(s => s.owner.name == "Alpha Point");
        Assert.Equal((20f, light.color), (sphere.radius, sphere.color));
    }
}
