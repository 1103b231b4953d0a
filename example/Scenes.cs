// The scenes that the engine would load, laid out by code on the stand-in in stubs/. A player wins with
// three clicks: positive on Alpha Point, negative on Beta Point and negative on Gamma Point.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // Build order: Menu 0, Story 1, Surgery 2, Win 3, Game Over 4.
    public static void Register()
    {
        // Win and Game Over share one layout and differ only in the message that End shows.
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("Story", Story);
        Engine.AddScene("Surgery", Surgery);
        Engine.AddScene("Win", () => End("You win: the patient is cured."));
        Engine.AddScene("Game Over", () => End("Game over: the patient is lost."));
    }

    static void Menu()
    {
        // Menu and Story each lay out a Music object; the tests expect a single one to be left,
        // and the theme heard once, after going Menu, Story, Surgery.
        Music();
        // LayOut removes every object that was not kept, so each scene makes its own Level Manager
        // for the LevelManager buttons.
        new GameObject("Level Manager").AddComponent<LevelManager>();
    }

    static void Story()
    {
        Music();
        GameObject story = new GameObject("Story");
        // The story text lives on the Story object itself and is wired by hand.
        story.AddComponent<StoryScript>().storyText = story.AddComponent<Text>();
    }

    static void Surgery()
    {
        // The camera sits at x and y 0, so a screen point such as (300, 300) maps to world x 300,
        // y 300, where Alpha Point is.
        Camera camera = Make("Main Camera", 0, 0, -10).AddComponent<Camera>();
        camera.gameObject.AddComponent<ScreenResolution>();

        GameObject brain = Make("Brain", 400, 300, 0);
        brain.AddComponent<BoxCollider>();
        brain.AddComponent<AudioSource>();
        BrainInterface brainInterface = brain.AddComponent<BrainInterface>();
        brainInterface.camera = camera;
        brainInterface.winSound = new AudioClip("win");
        brainInterface.failSound = new AudioClip("fail");

        // Type, display height, current amplitude and frequency, then the normal ones.
        AddWave(WaveType.Alpha, 500, 1, 0.5f, 2, 0.5f);
        AddWave(WaveType.Beta, 450, 1, 1, 1, 0.5f);
        AddWave(WaveType.Gamma, 400, 4, 1, 2, 1);
        // A point's response is the step its wave property moves per click, with the sign taken
        // from the charge. Positive on Alpha Point takes amplitude 1 to its normal 2, negative on
        // Beta Point takes frequency 1 to 0.5, and negative on Gamma Point takes amplitude 4 to 2.
        AddStimPoint("Alpha Point", WaveType.Alpha, StimType.Amplitude, 300, 300, 20, 1);
        AddStimPoint("Beta Point", WaveType.Beta, StimType.Frequency, 400, 350, 30, 0.5f);
        // The points lie at least 111 units apart, more than any two radii added together, so no
        // spot is within the radius of two points.
        AddStimPoint("Gamma Point", WaveType.Gamma, StimType.Amplitude, 500, 300, 25, 2);

        // This is the probe's resting place: the tests expect it back at (700, 100, -1) after it
        // is set down.
        GameObject probe = Make("Probe", 700, 100, -1);
        Probe charges = probe.AddComponent<Probe>();
        charges.positiveTexture = new Texture2D("positive probe");
        charges.negativeTexture = new Texture2D("negative probe");
        probe.AddComponent<AudioSource>().clip = new AudioClip("zap");
        probe.AddComponent<Animator>();
        probe.AddComponent<ProbeController>();

        GameObject monitor = Make("Heart Monitor", 600, 50, 0);
        monitor.AddComponent<AudioSource>().clip = new AudioClip("beep");
        HeartRateMonitor heartRateMonitor = monitor.AddComponent<HeartRateMonitor>();
        heartRateMonitor.secondsToBlip = 1;
        heartRateMonitor.spawnPoint = monitor.transform;
        // The prefab is outside the scene, so its HeartRateBlip gets no Awake or any other
        // message; each copy made from it carries blipSpeed -0.5.
        heartRateMonitor.blip = Engine.Prefab("Blip");
        heartRateMonitor.blip.AddComponent<HeartRateBlip>().blipSpeed = -0.5f;

        GameObject health = Make("Health", 75, 20, 0);
        BrainHealth brainHealth = health.AddComponent<BrainHealth>();
        // With five points the tests see the full health bar 250 wide, and 200 wide at four.
        brainHealth.maxHealth = 5;
        brainHealth.healthText = Make("Health Text", 75, 60, 0).AddComponent<Text>();
        // The style names are how the host and tests tell the two bars apart in GUI.boxes.
        brainHealth.progress_empty = new GUIStyle { name = "progress_empty" };
        brainHealth.progress_full = new GUIStyle { name = "progress_full" };
        brainHealth._monitor = heartRateMonitor;

        GameObject background = Make("Background", 400, 300, 10);
        background.AddComponent<Renderer>();
        background.AddComponent<SinwaveController>();
        new GameObject("Level Manager").AddComponent<LevelManager>();
    }

    static void End(string message)
    {
        // Setting the text prints it, so the message appears as the scene loads.
        new GameObject("Title").AddComponent<Text>().text = message;
        new GameObject("Level Manager").AddComponent<LevelManager>();
    }

    static void Music()
    {
        GameObject music = new GameObject("Music");
        music.AddComponent<AudioSource>().clip = new AudioClip("theme");
        music.AddComponent<BackgroundMusic>();
    }

    static GameObject Make(string name, float x, float y, float z)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static void AddWave(WaveType type, float y, float amplitude, float frequency, float normalAmplitude, float normalFrequency)
    {
        // The wave objects are named Alpha, Beta and Gamma from the enum, which are the names the
        // tests look up.
        GameObject go = Make(type.ToString(), 700, y, 5);
        BrainWave wave = go.AddComponent<BrainWave>();
        wave.waveType = type;
        wave.currentWave = new Wave { Amplitude = amplitude, Frequency = frequency, Wavelength = 4 };
        wave.normalWave = new Wave { Amplitude = normalAmplitude, Frequency = normalFrequency, Wavelength = 4 };
        wave.maxAmplitude = 5;
        wave.ampTolerance = 0.25f;
        wave.maxFrequency = 2;
        wave.freqTolerance = 0.05f;
        go.AddComponent<Renderer>();
        WaveVisualizer visualizer = go.AddComponent<WaveVisualizer>();
        visualizer.brainWave = wave;
        // The tests see the first colour, red, before a wave is normal, and completeColor, green,
        // after.
        visualizer.waveColors = new[] { new Color(1, 0, 0), new Color(0, 0, 1) };
        visualizer.completeColor = new Color(0, 1, 0);
    }

    static void AddStimPoint(string name, WaveType waveType, StimType stimType, float x, float y, float radius, float response)
    {
        GameObject go = Make(name, x, y, 0);
        // The tests expect this yellow on the point's gizmo sphere.
        go.AddComponent<Light>().color = new Color(1, 1, 0);
        StimPoint point = go.AddComponent<StimPoint>();
        point.waveType = waveType;
        point.stimType = stimType;
        point.radius = radius;
        point.response = response;
    }
}
