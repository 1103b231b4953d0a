// A stand-in for the Unity engine: the components, assets and drawing calls that src/ uses. Nothing is
// rendered or heard: sounds, texts, cursors and triggers are printed, and what is drawn is kept for a host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // One unit a pixel: screen (x, y, depth) maps to world (camera x + x, camera y + y, camera z + depth).
    public class Camera : Component
    {
        // The scene's first camera.
        public static Camera main
        {
            get
            {
                return Object.FindObjectOfType<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + position;
        }
    }

    // A named placeholder: there are no art files.
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    // A named placeholder: there are no art files.
    public class Texture2D : Object
    {
        public Texture2D(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Engine.Print(gameObject.name + " plays " + clip?.name);
        }
    }

    public class Light : Component
    {
        public float range;
        public Color color;
    }

    public class Material
    {
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }
    }

    public class Renderer : Component
    {
        Material _material;

        public Material material
        {
            get
            {
                return _material ??= new Material();
            }
        }
    }

    public class Animator : Component
    {
        public void SetTrigger(string name)
        {
            Engine.Print(gameObject.name + " trigger " + name);
        }
    }

    public class BoxCollider : Component
    {
    }

    public enum CursorMode
    {
        Auto,
        ForceSoftware
    }

    public static class Cursor
    {
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            Engine.Print("cursor " + (texture == null ? "default" : texture.name));
        }
    }

    public class GUIStyle
    {
        public string name;
    }

    // Keeps the boxes of the last frame, each with its rect within its group.
    public static class GUI
    {
        public static readonly List<(GameObject owner, Rect rect, string style)> boxes = new();

        public static void BeginGroup(Rect position)
        {
        }

        public static void Box(Rect position, string text, GUIStyle style)
        {
            boxes.Add((Engine.sending.gameObject, position, style.name));
        }

        public static void EndGroup()
        {
        }
    }

    // Keeps the wire spheres drawn when the scene's gizmos were last drawn.
    public static class Gizmos
    {
        public static readonly List<(GameObject owner, Vector3 center, float radius, Color color)> spheres = new();
        public static Color color;

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            spheres.Add((Engine.sending.gameObject, center, radius, color));
        }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string _text;

        public string text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                Engine.Print(gameObject.name + ": " + value);
            }
        }
    }
}
