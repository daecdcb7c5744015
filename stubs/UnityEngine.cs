// A stand-in for the Unity engine: only what the scripts and the example host call. No physics
// and no rendering; the host reports contacts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => default;
    }

    public record struct Vector3(float x, float y, float z);

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public static class Time
    {
        public static float timeScale = 1f, deltaTime;
    }

    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new();
        /// <summary>
        /// An axis that was never set reads 0 here, while Unity throws for an axis not set up in
        /// its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Random
    {
        /// <summary>
        /// NextSingle stays below 1, so max is never returned, while Unity's float Range includes
        /// max.
        /// </summary>
        public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
    }

#pragma warning disable CS0660, CS0661 // == tells a destroyed object, as in Unity
    public class Object
    {
        public string name;
        private bool destroyed;

        public static implicit operator bool(Object o) => o is { destroyed: false };
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj)
        {
            // The object counts as destroyed at once here, while Unity delays destruction until
            // after the current Update loop.
            obj.destroyed = true;
            (obj as GameObject)?.components.ForEach(c => c.destroyed = true);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag, position = position };
            original.components.ForEach(c => copy.AddComponent((Component)c.MemberwiseClone()));
            return copy;
        }
    }

    public class GameObject : Object
    {
        public static readonly List<GameObject> scene = new();
        internal readonly List<Component> components = new();
        public string tag;
        public Vector3 position;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault(c => c);
        public void SendMessage(string methodName, object value) => components.ForEach(c => c.Send(methodName, value));

        public T AddComponent<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            component.Send("Awake");
            return component;
        }

        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            foreach (Component c in scene.Where(g => g.activeSelf).SelectMany(g => g.components).ToList())
            {
                if (!c.started)
                {
                    c.started = true;
                    c.Send("Start");
                }
                c.Send("Update");
                // Unity pauses physics at time scale zero.
                if (Time.timeScale > 0) c.Send("FixedUpdate");
            }
            scene.RemoveAll(g => !g);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        internal void Send(string methodName, object value = null)
        {
            // Only non-public methods are found, so public handlers that Unity would call are
            // skipped.
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic);
            if (this) method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class MonoBehaviour : Component { }
    public class Collider2D : Component { }

    public class Rigidbody2D : Component
    {
        public Vector2 linearVelocity;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name);

    public static class SceneManager
    {
        // Scenes are not files here: the host registers a builder for each name.
        public static readonly Dictionary<string, Action> builders = new();
        private static string active;

        public static Scene GetActiveScene() => new Scene(active);

        public static void LoadScene(string sceneName)
        {
            GameObject.scene.ForEach(Object.Destroy);
            GameObject.scene.Clear();
            active = sceneName;
            builders[sceneName]();
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
