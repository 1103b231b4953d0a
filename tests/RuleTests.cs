/*
 * Checks the Surgery scene's rules through the Session harness, whose constructor starts the game
 * before this class loads Surgery, so each test begins from a fresh start. Tests find components
 * by object name, drive the game with player commands, and check component fields or printed
 * lines.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on, in the Surgery scene as the start lays it out.
public class RuleTests : Session
{
    public RuleTests()
    {
        Surgery();
    }

    [Fact]
    public void StimStrengthIsZeroOutsideTheRadiusBinnedUpToTenthsAndScaled()
    {
        Probe probe = Find<Probe>("Probe");
        StimPoint alpha = Find<StimPoint>("Alpha Point");
        Run("button Probe.SetPositive");

        // The point lies 21 from Alpha, beyond radius 20, so strength is 0.
        Assert.Equal(0, alpha.GetStimStrength(new Vector3(300, 321, 0), probe));
        // Distance 7.8 of radius 20 leaves 0.61, binned up to 0.7.
        Assert.Equal(0.7f, alpha.GetStimStrength(new Vector3(307.8f, 300, 0), probe), 4);

        Run("button Probe.SetNegative");
        // The negative setting gives a negative strength, -2 here.
        Assert.Equal(-2, Find<StimPoint>("Gamma Point").GetStimStrength(new Vector3(500, 300, 0), probe));
    }

    [Fact]
    public void WaveClampsToZeroAndMaximumAndIsNormalWithinItsBounds()
    {
        BrainWave alpha = Find<BrainWave>("Alpha");
        alpha.UpdateAmplitude(10);
        alpha.UpdateFrequency(10);
        // Raising both by 10 stops at the maximum amplitude 5 and frequency 2.
        Assert.Equal((5f, 2f), (alpha.currentWave.Amplitude, alpha.currentWave.Frequency));
        alpha.UpdateAmplitude(-10);
        alpha.UpdateFrequency(-10);
        // Lowering both by 10 stops at zero.
        Assert.Equal((0f, 0f), (alpha.currentWave.Amplitude, alpha.currentWave.Frequency));

        alpha.currentWave.Frequency = 0.5f;
        alpha.currentWave.Amplitude = 1.75f;
        // At frequency 0.5, amplitudes 1.75 through 2.25 count as normal, both ends included.
        Assert.True(alpha.WaveIsNormal());
        alpha.currentWave.Amplitude = 2.25f;
        Assert.True(alpha.WaveIsNormal());
        alpha.currentWave.Amplitude = 2.26f;
        Assert.False(alpha.WaveIsNormal());
        alpha.currentWave.Amplitude = 2;
        // A frequency of 0.6 is not normal even with amplitude 2 inside its bounds.
        alpha.currentWave.Frequency = 0.6f;
        Assert.False(alpha.WaveIsNormal());
    }

    [Fact]
    public void HealthClampsAndSetsTheMonitorInterval()
    {
        BrainHealth health = Find<BrainHealth>("Health");
        HeartRateMonitor monitor = Find<HeartRateMonitor>("Heart Monitor");

        health.CurrentHealth = -3;
        // Health -3 clamps to 0, and the monitor then blips every 20 seconds.
        Assert.Equal((0, 20f), (health.CurrentHealth, monitor.secondsToBlip));
        health.CurrentHealth = 99;
        // Health 99 clamps to 5, with one blip a second.
        Assert.Equal((5, 1f), (health.CurrentHealth, monitor.secondsToBlip));
    }

    [Fact]
    public void WinCountsBeforeLossAtZeroHealth()
    {
        Find<BrainHealth>("Health").CurrentHealth = 3;
        // The three clicks take health from 3 to 0, and the wait lets the outcome play.
        Run("button Probe.SetPositive", "click 300 300 Brain", "button Probe.SetNegative", "click 400 350 Brain", "click 500 300 Brain", "wait 2.1");

        Assert.Contains("Health Text: 0", Printed());
        Assert.Contains("Brain plays win", Printed());
        Assert.DoesNotContain("Brain plays fail", Printed());
        Assert.Contains("scene Win", Printed());
    }

    [Fact]
    public void StimPointWithNoWaveInTheSceneIsSkipped()
    {
        Object.Destroy(Find<BrainWave>("Gamma").gameObject);
        Run("button Probe.SetPositive", "click 500 300 Brain");

        // Health stays at its starting 5.
        Assert.Equal(5, Find<BrainHealth>("Health").CurrentHealth);
        Assert.DoesNotContain("Probe plays zap", Printed());
    }
}
