// A stand-in for the Unity engine: objects, components and transforms, written from what src/ calls.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // False for null and for a destroyed object.
        public static implicit operator bool(Object obj)
        {
            return (object)obj != null && !obj.destroyed;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            // Only a GameObject can be destroyed in this stub: a component fails the cast and
            // throws, where Unity removes just that component.
            Engine.Destroy((GameObject)obj);
        }

        /// <summary>
        /// A component passed here throws, where Unity keeps that component's whole GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        // Copies a prefab with its components and their field values into the scene.
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject is copied here, while Unity also clones from a component. Unity
            // also points references inside the prefab at the clone, where MemberwiseClone leaves
            // them on the prefab.
            GameObject prefab = original as GameObject;
            GameObject copy = new GameObject(prefab.name + "(Clone)");
            copy.transform.position = prefab.transform.position;
            foreach (Component component in prefab.components)
            {
                copy.Add(component.Copy());
            }
            return copy as T;
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.Objects.SelectMany(go => go.components).OfType<T>().ToArray();
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get
            {
                return gameObject.transform;
            }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(string methodName, object value)
        {
            Engine.StartCoroutine(this, methodName, value);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal readonly bool inScene;

        public readonly Transform transform = new Transform();
        public readonly Scene scene;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform.gameObject = this;
            scene = Engine.activeScene;
            if (inScene)
            {
                Engine.objects.Add(this);
            }
        }

        // Awake runs when a component is added to an object in the scene.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Add(component);
            return component;
        }

        internal void Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (inScene)
            {
                Engine.Send(component, "Awake");
            }
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => c.GetType().Name == type);
        }
    }

    // Position only: a child's position follows its parent's.
    public class Transform : Component
    {
        Vector3 localPosition;

        public Transform parent { get; private set; }

        public Vector3 position
        {
            get
            {
                return parent == null ? localPosition : parent.position + localPosition;
            }
            set
            {
                localPosition = parent == null ? value : value - parent.position;
            }
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            this.parent = parent;
            if (worldPositionStays)
            {
                position = world;
            }
        }
    }
}
