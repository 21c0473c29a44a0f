// Stand-in for the Unity engine (UnityEngine), which can't run here: only the members that the two menu
// scripts call, with Unity's behaviour where the menus depend on it. What the engine is asked to do on the
// device (music, URLs, the activity indicator, print) is written as a line instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public class Font : Object
    {
    }

    public class GUISkin : Object
    {
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine at once up to its first yield; the player resumes it once a frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Player.coroutines.Add(routine);
            }
        }

        public static void print(object message)
        {
            Console.WriteLine("print: " + message);
        }
    }

    public class GUITexture : Behaviour
    {
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        internal bool active = true;

        /// <summary>A new object belongs to the loaded scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            Player.scene.Add(this);
        }

        /// <summary>
        /// Fills each null public or [SerializeField] GUIStyle field with a fresh one, as Unity's serializer does,
        /// then calls Main(), where UnityScript puts the code outside functions.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null && (field.IsPublic || field.IsDefined(typeof(SerializeField))))
                {
                    field.SetValue(component, new GUIStyle());
                }
            }
            Player.Send(component, "Main");
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>The first active object of the loaded scene with that name, or null.</summary>
        public static GameObject Find(string name)
        {
            return Player.scene.Find(o => o.active && o.name == name);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("music played");
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("music stopped");
        }
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out var value) ? value : 0f;
        }
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class AsyncOperation
    {
        internal int scene;

        public float progress { get; internal set; }

        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            LoadLevel(Array.FindIndex(Player.build, scene => scene.name == name), name);
        }

        public static void LoadLevel(int index)
        {
            LoadLevel(index, index.ToString());
        }

        private static void LoadLevel(int index, string asked)
        {
            if (Player.InBuild(index, asked))
            {
                Player.pending = index;
            }
        }

        /// <summary>The progress rises over a few frames; the scene switches when it is done.</summary>
        public static AsyncOperation LoadLevelAsync(int index)
        {
            return Player.InBuild(index, index.ToString()) ? Player.loading = new AsyncOperation { scene = index } : null;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("URL opened: " + url);
        }

        /// <summary>The run ends after the frame, as the player does.</summary>
        public static void Quit()
        {
            Player.quit = true;
            Console.WriteLine("application quit");
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>(StringComparer.Ordinal);

        public static void SetString(string key, string value)
        {
            saved[key] = value;
        }

        public static string GetString(string key)
        {
            return saved.TryGetValue(key, out var value) && value is string text ? text : string.Empty;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }

        public static int GetInt(string key)
        {
            return saved.TryGetValue(key, out var value) && value is int number ? number : 0;
        }

        public static void Save()
        {
        }
    }

    public static class Resources
    {
        /// <summary>
        /// The file at that path, without extension, under the Resources folder beside the program: an image gives a
        /// Texture2D and a font file a Font, named after the file; no file gives null.
        /// </summary>
        public static Object Load(string path)
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0)
            {
                return null;
            }
            Object loaded = Path.GetExtension(files[0]) == ".ttf" ? new Font() : new Texture2D(1, 1);
            loaded.name = Path.GetFileNameWithoutExtension(files[0]);
            return loaded;
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 800;

        public static int height { get; internal set; } = 480;

        public static ScreenOrientation orientation { get; set; }
    }

    public enum ScreenOrientation
    {
        Unknown,
        LandscapeLeft
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        internal static KeyCode? down;

        /// <summary>True in the frame the key went down.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return down == key;
        }
    }

    /// <summary>
    /// Immediate-mode GUI. A frame with a tap calls OnGUI once for the tap, where the first button that takes the
    /// tap uses it up, and once more to repaint, where no button is pressed and what is drawn is recorded.
    /// </summary>
    public static class GUI
    {
        internal static (float x, float y)? tap;

        internal static bool repaint;

        internal static readonly List<string> drawn = new List<string>();

        public static GUISkin skin { get; set; }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            if (repaint)
            {
                Record("button", position, style.normal.background);
            }
            else if (tap is var (x, y) && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height)
            {
                tap = null;
                return true;
            }
            return false;
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            if (repaint)
            {
                Record("texture", position, image);
            }
        }

        private static void Record(string kind, Rect position, Texture image)
        {
            drawn.Add(kind + " " + (image?.name ?? "none") + " " + position.x + "," + position.y + "," + position.width + "," + position.height);
        }
    }

    public class GUIStyleState
    {
        public Texture2D background { get; set; }

        public Color textColor { get; set; }
    }

    [Serializable]
    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();

        public GUIStyleState hover { get; set; } = new GUIStyleState();

        public GUIStyleState active { get; set; } = new GUIStyleState();

        public int fontSize { get; set; }

        public TextAnchor alignment { get; set; }

        public Font font { get; set; }
    }

    public struct Rect
    {
        public float x;

        public float y;

        public float width;

        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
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

        public static Color yellow
        {
            get { return new Color(1f, 0.92f, 0.016f, 1f); }
        }
    }

    public enum TextAnchor
    {
        MiddleCenter
    }

    public static class Mathf
    {
        public static float Min(float a, float b)
        {
            return a < b ? a : b;
        }
    }

    /// <summary>Waits a frame here.</summary>
    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public enum AndroidActivityIndicatorStyle
    {
        Large
    }

    /// <summary>Stand-in for the device: it reports the activity indicator instead of showing it.</summary>
    public static class Handheld
    {
        private static AndroidActivityIndicatorStyle style;

        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value)
        {
            style = value;
        }

        public static void StartActivityIndicator()
        {
            Console.WriteLine("activity indicator started: " + style);
        }
    }
}
