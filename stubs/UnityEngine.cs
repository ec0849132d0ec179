// A plain stand-in for the Unity engine: only the members that src/ and example/ call, with no
// renderer, physics or clock. The host (example/) builds the scene and calls the scripts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // There is no clock, so the object leaves the scene at once.
        public static void Destroy(Object obj, float t) => GameObject.scene.Remove(obj as GameObject);

        // A new object holding copies of the original's components, placed at the parent's position.
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            foreach (Component c in original.components)
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = parent.position;
            return copy;
        }
    }

    public class GameObject : Object
    {
        // The objects of the loaded scene; the host clears it to load another.
        public static readonly List<GameObject> scene = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the method, private ones too, on each component, as Unity calls Start or Update.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components)
            {
                MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(go => go.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }
    public class Transform : Component { public Vector3 position; }
    public class Collider2D : Component { }
    public class EdgeCollider2D : Collider2D { }
    public class LineRenderer : Component { }
    public class SpriteRenderer : Component { public Sprite sprite; }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public struct Vector2
    {
        public float x, y;
        public static Vector2 zero => default;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public class Camera : Component
    {
        public static Camera main;

        // No renderer: screen pixels are taken as world units from the camera's position.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + p.x, c.y + p.y, c.z + p.z);
        }
    }

    public class Animator : Component
    {
        public string trigger;

        public void SetTrigger(string name)
        {
            trigger = name;
            Debug.Log("trigger " + name);
        }
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType;
        public Vector2 velocity;
        bool sleeping;

        public void Sleep() => sleeping = true;
        public void WakeUp() => sleeping = false;
        public bool IsSleeping() => sleeping;
    }

    public static class AudioSource
    {
        public static AudioClip lastClip;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            lastClip = clip;
            Debug.Log("play " + clip.name);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    // The host sets the state for one frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseButtonDown;
        public static string buttonDown;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
        public static bool GetButtonDown(string buttonName) => buttonName == buttonDown;
    }

    // Kept in a small file in the working folder, so that the best score survives a restart.
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";

        static Dictionary<string, int> Load()
        {
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
        }

        public static bool HasKey(string key) => Load().ContainsKey(key);
        public static int GetInt(string key) => Load().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Load();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}
