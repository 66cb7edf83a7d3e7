/*
 * Stand-in for the Unity engine (namespace UnityEngine): only the members that the game's scripts
 * call, doing the plain work they imply. Game objects hold named components, time is advanced by
 * the host program, PlayerPrefs live in a file in the data folder and sounds "play" by printing
 * their clip's name. The host (start program) calls Awake, Start, Update and RunDueInvokes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class GameObject : Object
    {
        static List<GameObject> sceneObjects = new List<GameObject>();
        List<Component> components = new List<Component>();
        public Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            sceneObjects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity runs a MonoBehaviour's Awake inside AddComponent. This one only creates and
            // attaches the component, and Awake waits for the host.
            T component = new T();
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            return sceneObjects.Find(o => o.name == name);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        class Repeating
        {
            public MonoBehaviour target;
            public MethodInfo method;
            public float next;
            public float rate;
        }

        static List<Repeating> repeating = new List<Repeating>();

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            repeating.Add(new Repeating { target = this, method = method, next = Time.time + time, rate = repeatRate });
        }

        /// <summary>Host hook: calls every repeating method whose game time has come.</summary>
        public static void RunDueInvokes()
        {
            foreach (Repeating call in repeating.ToArray())
            {
                while (call.next <= Time.time)
                {
                    call.next += call.rate;
                    call.method.Invoke(call.target, null);
                }
            }
        }
    }

    public static class Time
    {
        /// <summary>Set by the host each frame, already scaled by timeScale.</summary>
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static int targetFrameRate;

        /// <summary>The folder in FRUIT_MACHINE_DATA when set, else one under the user's local data.</summary>
        public static string persistentDataPath
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("FRUIT_MACHINE_DATA");
                if (string.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FruitMachine");
                }
                Directory.CreateDirectory(folder);
                return Path.TrimEndingDirectorySeparator(folder);
            }
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open: " + url);
        }
    }

    /// <summary>Saved values, one "key=value" line each in playerprefs.txt in the data folder.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); }
        }

        static Dictionary<string, string> Values()
        {
            string path = FilePath;
            if (values == null || loadedFrom != path)
            {
                loadedFrom = path;
                values = new Dictionary<string, string>();
                if (File.Exists(loadedFrom))
                {
                    foreach (string line in File.ReadAllLines(loadedFrom))
                    {
                        int split = line.IndexOf('=');
                        values[line.Substring(0, split)] = line.Substring(split + 1);
                    }
                }
            }
            return values;
        }

        static void Set(string key, string value)
        {
            Values()[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            // Rewrites the whole file on every set. Unity keeps changes in memory and writes them
            // to disk only on PlayerPrefs.Save or when the application quits.
            File.WriteAllLines(loadedFrom, lines);
        }

        public static bool HasKey(string key)
        {
            return Values().ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return HasKey(key) ? int.Parse(values[key]) : 0;
        }

        public static float GetFloat(string key)
        {
            return HasKey(key) ? float.Parse(values[key], System.Globalization.CultureInfo.InvariantCulture) : 0f;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString());
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>From min up to but not including max.</summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("error: " + message);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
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
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0f);
        }
    }

    public class AudioClip : Object
    {
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            PlayClipAtPoint(clip, transform.position);
        }

        /// <summary>
        /// An empty body: it stops nothing and prints nothing. In Unity, Stop ends the clip that is
        /// playing.
        /// </summary>
        public void Stop()
        {
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (AudioListener.volume != 0f)
            {
                Console.WriteLine("sound: " + clip.name);
            }
        }
    }

    public enum CameraClearFlags
    {
        Skybox,
        SolidColor
    }

    public class Camera : Behaviour
    {
        public CameraClearFlags clearFlags;
        public Color backgroundColor;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Canvas : Behaviour
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public class GUIStyle
    {
    }

    /// <summary>Stand-in for Android's Java bridge on a device with no packages installed.</summary>
    public class AndroidJavaObject
    {
        public T Call<T>(string methodName, params object[] args)
        {
            if (typeof(T) == typeof(int))
            {
                return default(T);
            }
            return (T)(object)new AndroidJavaObject();
        }

        public T Get<T>(string fieldName)
        {
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        /// <summary>
        /// This Image is its own object and belongs to no GameObject. Unity's Button.image is the
        /// button's target graphic as an Image, and null when there is none.
        /// </summary>
        public Image image = new Image();
    }

    public class Toggle : Behaviour
    {
        public bool isOn = true;
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>FBscript imports this namespace but calls nothing in it.</summary>
    public interface ISocialPlatform
    {
    }
}
