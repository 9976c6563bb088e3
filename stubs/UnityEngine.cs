// Stands in for the Unity engine, which cannot be had here: only what src/ and Host.cs use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public enum KeyCode { Mouse0 }
    public enum RigidbodyType2D { Dynamic, Kinematic }
    public enum TouchPhase { Began }
    public struct Touch { public TouchPhase phase; }

    public struct Vector3(float x, float y)
    {
        public float x = x, y = y;
        public static Vector3 left => new(-1, 0);
        public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y);
    }

    public struct Vector2(float x, float y)
    {
        public float x = x, y = y;
        public static Vector2 up => new(0, 1);
        public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
    }

    public class Transform { public Vector3 position; }
    /// <summary>
    /// deltaTime is a fixed 0.02 here, the same as fixedDeltaTime, while in Unity it is the
    /// measured length of each frame.
    /// </summary>
    public static class Time { public const float deltaTime = 0.02f, fixedDeltaTime = deltaTime; }
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class Random { public static float Range(float min, float max) => min + (max - min) * System.Random.Shared.NextSingle(); }

    public static class Input
    {
        // No touch screen here; the host sets mouse for one frame.
        public static int touchCount;
        public static Touch GetTouch(int index) => throw new IndexOutOfRangeException();
        public static bool mouse;
        /// <summary>
        /// The key is ignored and the host's mouse flag returned, where Unity reports only the
        /// given key in the frame it went down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => mouse;
    }

    public class Component
    {
        public GameObject gameObject;
        public bool enabled = true;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Clone(GameObject owner) { var copy = (Component)MemberwiseClone(); copy.gameObject = owner; return copy; }
    }

    public class MonoBehaviour : Component
    {
        public static GameObject Instantiate(GameObject original) => original.Copy(null);
        /// <summary>
        /// Removal from live happens at once, while Unity delays destruction until the end of the
        /// current frame.
        /// </summary>
        public static void Destroy(GameObject obj) { GameObject.live.Remove(obj); obj.children.ForEach(Destroy); }
    }

    public class Rigidbody2D : Component { public Vector2 velocity; public RigidbodyType2D bodyType; }
    public class Collider2D : Component { }
    public class Collision2D { public GameObject gameObject; }

    public class GameObject
    {
        public static List<GameObject> live = new();
        public string name, tag, scene = SceneManager.loading;
        public Transform transform = new();
        public List<Component> components = new();
        public List<GameObject> children = new();

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            parent?.children.Add(this);
            // Made before any scene loads: an asset, like a prefab.
            if (SceneManager.loaded.Count > 0) live.Add(this);
        }

        public static GameObject Find(string name) => live.FirstOrDefault(o => o.name == name);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.Call(c, "Awake");
            return c;
        }

        internal GameObject Copy(GameObject parent)
        {
            var copy = new GameObject(name, parent) { tag = tag, scene = null };
            copy.transform.position = transform.position;
            copy.components.AddRange(components.Select(c => c.Clone(copy)));
            children.ForEach(c => c.Copy(copy));
            return copy;
        }
    }

    public static class Engine
    {
        // The scripts' messages are private, so they are found by name.
        public static void Call(Component c, string message, params object[] args)
        {
            if (c.enabled) c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
        }

        public static void Send(GameObject obj, string message, params object[] args) => obj.components.ToList().ForEach(c => Call(c, message, args));

        public static void Frame()
        {
            // Each frame runs FixedUpdate exactly once and then Update, where Unity can run
            // FixedUpdate zero or several times in a frame.
            foreach (var message in new[] { "FixedUpdate", "Update" })
                foreach (var obj in GameObject.live.ToArray()) Send(obj, message);
        }
    }
}

namespace UnityEngine.UI { public class Text : Component { public string text; } }

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Additive }

    // Loading and unloading are carried out at once.
    public static class SceneManager
    {
        public static List<string> loaded = new();
        // What each scene holds, set up by the host.
        public static Dictionary<string, Action> scenes;
        internal static string loading;

        public static void LoadSceneAsync(string name, LoadSceneMode mode)
        {
            var outer = loading;
            loading = name;
            loaded.Add(name);
            scenes[name]();
            loading = outer;
            foreach (var obj in GameObject.live.Where(o => o.scene == name).ToArray()) Engine.Send(obj, "Start");
        }

        public static void UnloadSceneAsync(string name) { loaded.Remove(name); GameObject.live.RemoveAll(o => o.scene == name); }
    }
}
