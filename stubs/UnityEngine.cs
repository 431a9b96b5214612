/*
 * Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement and
 * UnityEngine.EventSystems), which is not rebuilt: only the members that the game's scripts and
 * host/ call. Objects live in one scene list; Engine.Frame runs one frame of 1/20 s (Start, Update,
 * due Invokes, tweens, then a pending scene load). Sounds, animations, URLs and quitting print a
 * line each instead of reaching a device.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        internal const float frameTime = 0.05f;
        internal static double time;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(double due, MonoBehaviour target, string method)> invokes =
            new List<(double, MonoBehaviour, string)>();

        internal static void Invoke(MonoBehaviour target, string method, float delay)
        {
            invokes.Add((time + delay, target, method));
        }

        internal static void Frame()
        {
            time += frameTime;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                // Start runs here for every script whether or not it is enabled. In Unity, a
                // disabled script gets Start only once it is first enabled.
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.enabled) behaviour.Call("Update");
            }
            foreach (var invoke in invokes.ToArray())
            {
                if (invoke.due > time + 1e-6) continue;
                invokes.Remove(invoke);
                if (objects.Contains(invoke.target.gameObject)) invoke.target.Call(invoke.method);
            }
            DG.Tweening.DOTween.Update(frameTime);
            if (SceneManager.next != null)
            {
                string scene = SceneManager.next;
                SceneManager.next = null;
                objects.RemoveAll(o => !o.kept);
                behaviours.RemoveAll(b => !b.gameObject.kept);
                SceneManager.build(scene);
            }
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Only a GameObject can be passed here, since the cast throws for anything else. Unity
        /// also takes a component and keeps its whole object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class GameObject : Object
    {
        internal GameObject parent;
        internal bool kept;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<RectTransform>();
        }

        internal string path => parent == null ? name : parent.path + "/" + name;

        /// <summary>
        /// This Find walks a slash-separated path from the root, so a bare name matches only a
        /// top-level object. Unity's Find matches a bare name at any depth, and only among active
        /// objects.
        /// </summary>
        public static GameObject Find(string name)
        {
            GameObject found = null;
            foreach (string part in name.TrimStart('/').Split('/'))
            {
                GameObject above = found;
                found = Engine.objects.FirstOrDefault(o => o.parent == above && o.name == part);
                if (found == null) return null;
            }
            return found;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        internal T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return gameObject.GetComponents<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }

        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, null);
        }
    }

    public class Canvas : Behaviour { }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Console.WriteLine("sound " + gameObject.path);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound " + clip.name);
        }
    }

    public class Animation : Behaviour
    {
        public void Play(string animation)
        {
            Console.WriteLine("animation " + animation);
        }
    }

    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    // Kept in playerprefs.txt in the working directory, one "int KEY VALUE" or "string KEY VALUE" a line.
    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                    {
                        string[] parts = line.Split(' ', 3);
                        values[parts[1]] = parts[0] == "int" ? int.Parse(parts[2]) : parts[2];
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, Values.Select(p => (p.Value is int ? "int " : "string ") + p.Key + " " + p.Value));
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }
    }

    public static class Resources
    {
        // No art ships here: every path gives a blank sprite named after it.
        public static T Load<T>(string path) where T : Object, new()
        {
            return new T { name = path };
        }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode held = KeyCode.None;

        public static bool GetKey(KeyCode key)
        {
            return key == held;
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public enum SystemLanguage { English, Japanese }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        internal static bool quit;

        public static string dataPath => Directory.GetCurrentDirectory();

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            quit = true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string next;
        internal static Action<string> build;

        // Like Unity, the scene changes at the end of the frame; the host builds it.
        public static void LoadScene(string sceneName)
        {
            next = sceneName;
        }
    }
}

namespace UnityEngine.EventSystems { }
