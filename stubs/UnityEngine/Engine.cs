// A stand-in for the Unity engine: the host side. It runs frames at a fixed step, sends the scripts'
// messages by name, loads the scenes that a host registers and prints what a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        const int NoScene = -1;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float resumeAt;
        }

        public static TextWriter Out = Console.Out;
        public static bool HasQuit;

        internal static int frame;
        internal static Scene activeScene;
        internal static Component sending;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<string> sceneNames = new List<string>();
        static readonly List<Action> layouts = new List<Action>();
        static int sceneToLoad = NoScene;

        // The scene's objects, in the order they were made.
        public static IEnumerable<GameObject> Objects
        {
            get
            {
                return objects;
            }
        }

        // Scenes take build indexes in the order they are added.
        public static void AddScene(string name, Action layout)
        {
            sceneNames.Add(name);
            layouts.Add(layout);
        }

        // An object kept out of the scene, which runs nothing, for Instantiate to copy.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
            }
            objects.Clear();
            toDestroy.Clear();
            routines.Clear();
            sceneNames.Clear();
            layouts.Clear();
            sceneToLoad = NoScene;
            frame = 0;
            HasQuit = false;
        }

        // One frame: Start, the click's mouse messages, Update, coroutines, OnGUI, then destroys and scene loads.
        public static void Frame(GameObject clicked = null)
        {
            foreach (Component c in Components().Where(c => !c.started))
            {
                c.started = true;
                Send(c, "Start");
            }
            if (clicked)
            {
                foreach (Component c in Started(clicked.components))
                {
                    Send(c, "OnMouseDown");
                    Send(c, "OnMouseUpAsButton");
                }
            }
            foreach (Component c in Started(Components()))
            {
                Send(c, "Update");
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.owner)
                {
                    routines.Remove(routine);
                }
                else if (Time.time >= routine.resumeAt)
                {
                    Step(routine);
                }
            }
            GUI.boxes.Clear();
            foreach (Component c in Started(Components()))
            {
                Send(c, "OnGUI");
            }
            DestroyMarked();
            if (sceneToLoad != NoScene)
            {
                LayOut();
                DestroyMarked();
            }
            Input.keyDown = null;
            Input.mouseButtonDown = false;
            frame++;
        }

        public static void DrawGizmos()
        {
            Gizmos.spheres.Clear();
            foreach (Component c in Components())
            {
                Send(c, "OnDrawGizmos");
            }
        }

        public static void Print(string text)
        {
            Out.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0:F2}] {1}", Time.time, text));
        }

        internal static void Load(int buildIndex)
        {
            if (buildIndex < 0 || buildIndex >= sceneNames.Count)
            {
                Print("no scene at that index or name in the build");
                return;
            }
            sceneToLoad = buildIndex;
        }

        internal static void Load(string name)
        {
            Load(sceneNames.IndexOf(name));
        }

        internal static void Destroy(GameObject go)
        {
            toDestroy.Add(go);
        }

        internal static void Send(Component component, string message)
        {
            MethodInfo method = component.GetType().GetMethod(message, Flags, null, Type.EmptyTypes, null);
            if (method != null)
            {
                sending = component;
                method.Invoke(component, null);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, string methodName, object value)
        {
            MethodInfo method = owner.GetType().GetMethod(methodName, Flags);
            Routine routine = new Routine { owner = owner, steps = (IEnumerator)method.Invoke(owner, new[] { value }) };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (routine.steps.MoveNext())
            {
                routine.resumeAt = Time.time + ((WaitForSeconds)routine.steps.Current).seconds;
            }
            else
            {
                routines.Remove(routine);
            }
        }

        static Component[] Components()
        {
            return Objects.SelectMany(go => go.components).ToArray();
        }

        static IEnumerable<Component> Started(IEnumerable<Component> components)
        {
            return components.Where(c => c.started);
        }

        // Every object that DontDestroyOnLoad did not keep goes, then the new scene is laid out.
        static void LayOut()
        {
            foreach (GameObject go in Objects.Where(go => !go.kept).ToArray())
            {
                Remove(go);
            }
            activeScene = new Scene { buildIndex = sceneToLoad };
            Print("scene " + sceneNames[sceneToLoad]);
            Action layout = layouts[sceneToLoad];
            sceneToLoad = NoScene;
            layout();
        }

        static void DestroyMarked()
        {
            foreach (GameObject go in toDestroy.ToArray())
            {
                Remove(go);
            }
            toDestroy.Clear();
        }

        // The object gets OnDisable, then no more messages, and tests false.
        static void Remove(GameObject go)
        {
            if (!go)
            {
                return;
            }
            foreach (Component c in go.components)
            {
                Send(c, "OnDisable");
                c.destroyed = true;
            }
            go.destroyed = true;
            objects.Remove(go);
        }
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime is a fixed 0.02 in this stub, so every frame counts as a fiftieth of a second,
        /// unlike Unity, where it is the measured time since the last frame.
        /// </summary>
        public const float deltaTime = 0.02f;

        public static float time
        {
            get
            {
                return Engine.frame * deltaTime;
            }
        }
    }

    /// <summary>
    /// Only six keys exist in this stub, unlike Unity's KeyCode, which names every key and gives
    /// them other numeric values.
    /// </summary>
    public enum KeyCode
    {
        Q,
        A,
        W,
        S,
        E,
        D
    }

    // A host sets the mouse position, and a key or the left button down for one frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static KeyCode? keyDown;
        public static bool mouseButtonDown;

        public static bool GetKeyDown(KeyCode key)
        {
            return keyDown == key;
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 can be down in this stub, unlike Unity, which also reports buttons 1
            // and 2 from the real mouse.
            return button == 0 && mouseButtonDown;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // A null message throws here on ToString, unlike Unity, which logs it as Null.
            Engine.Print(message.ToString());
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            // Quit only sets HasQuit and prints in this stub, unlike Unity, which shuts the player
            // down.
            Engine.HasQuit = true;
            Engine.Print("quit");
        }

        public static void LoadLevel(string name)
        {
            Engine.Load(name);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.Load(sceneName);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Load(sceneBuildIndex);
        }
    }
}
