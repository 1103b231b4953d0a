using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's state is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does and runs the commands a player types, keeping what it prints.
public abstract class Session
{
    readonly StringWriter output = new StringWriter();

    protected Session()
    {
        Engine.Out = output;
        Program.Start();
    }

    protected void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Execute(command);
        }
    }

    // Loads Surgery and runs its first frame, so its scripts have started.
    protected void Surgery()
    {
        Run("button LevelManager.LoadLevel Surgery", "wait 0.02");
    }

    // What was printed, each line without its game time.
    protected IEnumerable<string> Printed()
    {
        return output.ToString().Split('\n').Select(line => line.Substring(line.IndexOf(' ') + 1));
    }

    protected static T Find<T>(string name) where T : Component
    {
        return Engine.Objects.First(go => go.name == name).GetComponent<T>();
    }
}
