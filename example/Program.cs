// The engine's host part, on the stand-in in stubs/: lays out the scenes, runs the frames and passes on
// the player's typed mouse, keys and button presses, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const string Usage = "commands: wait S | click X Y [NAME] | mouse X Y | key K | button TYPE.METHOD [ARG] | show";

    public static void Main()
    {
        Start();
        string line;
        // HasQuit is tested before each read, so once Application.Quit runs in a frame no further
        // line is taken; the loop also ends when input runs out.
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    // Registers the scenes in build order and loads the first.
    public static void Start()
    {
        // Invariant culture makes float.Parse read 0.5 with a dot, and printed numbers use dots,
        // whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Reset clears the objects and the scene list first, so Start can run again in one process
        // without the scenes being added twice.
        Engine.Reset();
        Scenes.Register();
        // LoadScene only marks scene 0. The frame that follows lays out Menu at its end, so Menu's
        // Start messages come in the next frame.
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case "wait":
                    // The frame count is the seconds over the 0.02 step, rounded to the nearest
                    // whole number: wait 1.9 runs 95 frames and wait 0.1 runs 5, while zero or a
                    // negative time runs none.
                    for (int i = (int)Math.Round(float.Parse(words[1]) / Time.deltaTime); i > 0; i--)
                    {
                        Engine.Frame();
                    }
                    return;
                case "click":
                    // Words after the coordinates are joined back with spaces, so a name such as
                    // Alpha Point works; with no words the name is empty.
                    Click(float.Parse(words[1]), float.Parse(words[2]), string.Join(" ", words.Skip(3)));
                    return;
                case "mouse":
                    Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                    Engine.Frame();
                    return;
                case "key":
                    Input.keyDown = Enum.Parse<KeyCode>(words[1]);
                    Engine.Frame();
                    return;
                case "button":
                    Button(words[1].Split('.'), words.Skip(2).ToArray());
                    return;
                case "show":
                    Show();
                    return;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
        }
        // Reached for an unknown command, a blank line, too few words, a bad number or an unknown
        // key. Other exceptions, such as a TargetInvocationException from a called button method,
        // go up to the caller.
        Engine.Out.WriteLine(Usage);
    }

    // The left button goes down and up at the screen point, over the named object when one is given.
    static void Click(float x, float y, string name)
    {
        GameObject target = Engine.Objects.FirstOrDefault(go => go.name == name);
        // A name that matches nothing stops the click before the mouse state changes. An empty
        // name clicks the screen with no object to receive mouse messages.
        if (name != "" && target == null)
        {
            Engine.Out.WriteLine("no " + name + " in the scene");
            return;
        }
        Input.mousePosition = new Vector3(x, y, 0);
        // The button is down for this one frame only, since Frame clears it at its end. Scripts
        // polling GetMouseButtonDown see it too, not just the clicked object's OnMouseDown and
        // OnMouseUpAsButton.
        Input.mouseButtonDown = true;
        Engine.Frame(target);
    }

    // A UI button: calls the public method of the scene's first component of that type.
    static void Button(string[] typeAndMethod, string[] argument)
    {
        // GetComponent by string compares the simple type name, and objects are searched in the
        // order they were made, so the first such component in the scene answers.
        Component component = Engine.Objects.Select(go => go.GetComponent(typeAndMethod[0])).FirstOrDefault(c => c != null);
        // All words after TYPE.METHOD become one string argument: button LevelManager.LoadLevel
        // Game Over passes "Game Over" to a LoadLevel taking a string.
        Type[] types = argument.Length == 0 ? Type.EmptyTypes : new[] { typeof(string) };
        // GetMethod with a type list finds only a public method with exactly that parameter list.
        // No argument needs a parameterless method, and any argument needs a single string
        // parameter.
        MethodInfo method = component?.GetType().GetMethod(typeAndMethod[1], types);
        if (method == null)
        {
            Engine.Out.WriteLine("no button " + string.Join(".", typeAndMethod) + " in the scene");
            return;
        }
        method.Invoke(component, argument.Length == 0 ? null : new object[] { string.Join(" ", argument) });
        Engine.Frame();
    }

    // Each object with its position, and what it draws.
    static void Show()
    {
        // Gizmos are drawn fresh for the listing, while the GUI boxes shown are those from the
        // last frame's OnGUI.
        Engine.DrawGizmos();
        foreach (GameObject go in Engine.Objects)
        {
            Engine.Out.WriteLine(go.name + " " + go.transform.position);
            Text text = go.GetComponent<Text>();
            Renderer renderer = go.GetComponent<Renderer>();
            Light light = go.GetComponent<Light>();
            var lines = new List<string>();
            if (text)
            {
                lines.Add("text: " + text.text);
            }
            if (renderer)
            {
                lines.AddRange(renderer.material.floats.Select(v => "material " + v.Key + " " + v.Value));
                lines.AddRange(renderer.material.colors.Select(v => "material " + v.Key + " " + v.Value));
            }
            if (light)
            {
                lines.Add("light range " + light.range);
            }
            lines.AddRange(GUI.boxes.Where(b => b.owner == go).Select(b => "GUI box " + b.style + " " + b.rect));
            lines.AddRange(Gizmos.spheres.Where(s => s.owner == go).Select(s => "gizmo wire sphere " + s.center + " radius " + s.radius + " " + s.color));
            lines.ForEach(line => Engine.Out.WriteLine("  " + line));
        }
    }
}
